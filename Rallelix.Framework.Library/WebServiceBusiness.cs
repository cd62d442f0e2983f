/*
 * Acts as the SOAP client for the server's BusinessService. Each method packs its arguments in
 * order into Invoke, and element 0 of the reply is its return value, cast to the declared type.
 * The Tool* methods send the same arguments as their plain counterparts. The User* methods add a
 * DBKind and a connection string. GetBindingDataSource and ToolTest return a table and a bool
 * rather than a DataSet.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// SOAP client of the server's BusinessService.asmx under the given domain and virtual path.
    /// Each call returns the server's DataSet, whose last table is DBResultInfo's ResultTable.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class WebServiceBusiness : SoapHttpClientProtocol
    {
        public WebServiceBusiness(string _Domain, string _VitualPath)
        {
            // The domain, virtual path and service file name are joined with "/" and no trimming.
            Url = _Domain + "/" + _VitualPath + "/BusinessService.asmx";
        }

        [SoapDocumentMethod]
        public bool ToolTest() { return (bool)Invoke("ToolTest", new object[0])[0]; }

        [SoapDocumentMethod]
        public DataSet Login(string UserID, string Password) { return (DataSet)Invoke("Login", new object[] { UserID, Password })[0]; }

        [SoapDocumentMethod]
        public DataTable GetBindingDataSource(string Name, string AddWhereQuery) { return (DataTable)Invoke("GetBindingDataSource", new object[] { Name, AddWhereQuery })[0]; }

        [SoapDocumentMethod]
        public DataSet ExecuteQuery(string Query) { return (DataSet)Invoke("ExecuteQuery", new object[] { Query })[0]; }

        [SoapDocumentMethod]
        public DataSet ExecuteSave(string Query, DataSet dsData) { return (DataSet)Invoke("ExecuteSave", new object[] { Query, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet ExecuteProcQuery(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return (DataSet)Invoke("ExecuteProcQuery", new object[] { QueryType, ProcName, dtPara, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet ExecuteProcSave(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return (DataSet)Invoke("ExecuteProcSave", new object[] { QueryType, ProcName, dtPara, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet ExecuteSaveAuto(CommandType CmdType, string ProcName, DataSet dsData) { return (DataSet)Invoke("ExecuteSaveAuto", new object[] { CmdType, ProcName, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet ToolExecuteProcQuery(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return (DataSet)Invoke("ToolExecuteProcQuery", new object[] { QueryType, ProcName, dtPara, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet ToolExecuteProcSave(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return (DataSet)Invoke("ToolExecuteProcSave", new object[] { QueryType, ProcName, dtPara, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet UserExecuteProcQuery(DBKind DbKind, string ConnectionString, string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return (DataSet)Invoke("UserExecuteProcQuery", new object[] { DbKind, ConnectionString, QueryType, ProcName, dtPara, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet UserExecuteProcSave(DBKind DbKind, string ConnectionString, string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return (DataSet)Invoke("UserExecuteProcSave", new object[] { DbKind, ConnectionString, QueryType, ProcName, dtPara, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet UserExecuteQuery(DBKind DbKind, string ConnectionString, string Query) { return (DataSet)Invoke("UserExecuteQuery", new object[] { DbKind, ConnectionString, Query })[0]; }

        [SoapDocumentMethod]
        public DataSet UserExecuteSave(DBKind DbKind, string ConnectionString, string Query, DataSet dsData) { return (DataSet)Invoke("UserExecuteSave", new object[] { DbKind, ConnectionString, Query, dsData })[0]; }

        [SoapDocumentMethod]
        public DataSet UserExecuteSaveAuto(DBKind DbKind, string ConnectionString, CommandType CmdType, string ProcName, DataSet dsData) { return (DataSet)Invoke("UserExecuteSaveAuto", new object[] { DbKind, ConnectionString, CmdType, ProcName, dsData })[0]; }
    }
}
