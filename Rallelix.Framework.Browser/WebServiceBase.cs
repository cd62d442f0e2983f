/*
 * Acts as the SOAP client for the server's BaseService, used to download screen assemblies and
 * check for updates. Each method sends its arguments through Invoke and returns element 0 of the
 * reply, cast to the declared type.
 */
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// SOAP client of the server's BaseService.asmx: screen downloads and update checks.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class WebServiceBase : SoapHttpClientProtocol
    {
        public string _VitualPath;

        public WebServiceBase(string _Domain, string _VitualPath)
        {
            this._VitualPath = _VitualPath;
            // The URL is joined with "/" and no trimming, so a domain ending in "/" produces a
            // double slash.
            Url = _Domain + "/" + _VitualPath + "/BaseService.asmx";
        }

        /// <summary>
        /// { OK, "YES" | "LastVersion" | "FileNotExists", bytes, last write time }
        /// </summary>
        [SoapDocumentMethod]
        public object[] AssemblyDownload(string VitualPath, string FilePath, DateTime LastDate) { return (object[])Invoke("AssemblyDownload", new object[] { VitualPath, FilePath, LastDate })[0]; }

        [SoapDocumentMethod]
        public bool UpdateCheck(string VitualPath, DataTable dtCurrentFiles) { return (bool)Invoke("UpdateCheck", new object[] { VitualPath, dtCurrentFiles })[0]; }

        [SoapDocumentMethod]
        public bool UpdateCheckSimple(string VitualPath, DateTime LastTime) { return (bool)Invoke("UpdateCheckSimple", new object[] { VitualPath, LastTime })[0]; }

        [SoapDocumentMethod]
        public DataTable UpdateDownloadUpdater(string VitualPath, DataTable dtCurrentFiles) { return (DataTable)Invoke("UpdateDownloadUpdater", new object[] { VitualPath, dtCurrentFiles })[0]; }
    }
}
