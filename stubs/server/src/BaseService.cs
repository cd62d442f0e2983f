// Stand-in of the product's BaseService.asmx: screen assemblies from FormAssembly/, client
// updates from Update/.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services;

namespace Rallelix.StubServer
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class BaseService : WebService
    {
        private string UpdatePath { get { return Server.MapPath("~/Update"); } }

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// { true, "YES", bytes, date } when the client's date is older than the file,
        /// { true, "LastVersion", ... } when it is not, { true, "FileNotExists", ... } without the file.
        /// </summary>
        [WebMethod]
        public object[] AssemblyDownload(string VitualPath, string FilePath, DateTime LastDate)
        {
            string root = Server.MapPath("~/FormAssembly");
            string path = Path.GetFullPath(Path.Combine(Server.MapPath("~"), FilePath.Replace('\\', '/').TrimStart('/')));
            if (!path.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(path))
                return new object[] { true, "FileNotExists", new byte[0], DateTime.MinValue };
            DateTime version = Seconds(File.GetLastWriteTime(path));
            if (Seconds(LastDate) >= version)
                return new object[] { true, "LastVersion", new byte[0], version };
            return new object[] { true, "YES", File.ReadAllBytes(path), version };
        }

        /// <summary>
        /// True when the update folder holds a file the client lacks or has older.
        /// </summary>
        [WebMethod]
        public bool UpdateCheck(string VitualPath, DataTable dtCurrentFiles)
        {
            return UpdateFiles().Any(file => ClientVersion(dtCurrentFiles, file) < Seconds(File.GetLastWriteTime(file)));
        }

        [WebMethod]
        public bool UpdateCheckSimple(string VitualPath, DateTime LastTime)
        {
            return UpdateFiles().Any(file => Seconds(File.GetLastWriteTime(file)) > Seconds(LastTime));
        }

        /// <summary>
        /// RallelixUpdater.exe of the update folder: UpdateYN Y with its bytes when the client's is
        /// missing or older.
        /// </summary>
        [WebMethod]
        public DataTable UpdateDownloadUpdater(string VitualPath, DataTable dtCurrentFiles)
        {
            DataTable dt = new DataTable("UpdaterFiles");
            dt.Columns.Add("FileName", typeof(string));
            dt.Columns.Add("Version", typeof(DateTime));
            dt.Columns.Add("UpdateYN", typeof(string));
            dt.Columns.Add("Assembly", typeof(byte[]));
            string file = Path.Combine(UpdatePath, "RallelixUpdater.exe");
            if (File.Exists(file))
            {
                DateTime version = Seconds(File.GetLastWriteTime(file));
                bool newer = ClientVersion(dtCurrentFiles, file) < version;
                dt.Rows.Add("RallelixUpdater.exe", version, newer ? "Y" : "N", newer ? File.ReadAllBytes(file) : new byte[0]);
            }
            return dt;
        }

        /// <summary>
        /// The update folder's files but the updater, which the client leaves out of its list and
        /// fetches through UpdateDownloadUpdater.
        /// </summary>
        private string[] UpdateFiles()
        {
            string[] files = Directory.Exists(UpdatePath) ? Directory.GetFiles(UpdatePath, "*", SearchOption.AllDirectories) : new string[0];
            return files.Where(file => !string.Equals(Path.GetFileName(file), "RallelixUpdater.exe", StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        /// <summary>
        /// The client's date of the file, matched by its path below the update folder.
        /// </summary>
        private DateTime ClientVersion(DataTable dtCurrentFiles, string file)
        {
            string name = file.Substring(UpdatePath.Length).Replace('\\', '/').TrimStart('/');
            foreach (DataRow row in dtCurrentFiles.Rows)
            {
                string client = row["FileName"].ToString().Replace('\\', '/');
                if (client == name || client.EndsWith("/" + name)) return Seconds((DateTime)row["Version"]);
            }
            return DateTime.MinValue;
        }

        private static DateTime Seconds(DateTime date)
        {
            return new DateTime(date.Ticks - date.Ticks % TimeSpan.TicksPerSecond, date.Kind);
        }
    }
}
