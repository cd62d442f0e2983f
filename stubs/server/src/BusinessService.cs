// Stand-in of the product's BusinessService.asmx.
using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using MySqlConnector;
using Rallelix.Framework.Library;

namespace Rallelix.StubServer
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class BusinessService : WebService
    {
        private static string BizDB { get { return ConfigurationManager.AppSettings["BizDB"]; } }
        private static string ToolDB { get { return ConfigurationManager.AppSettings["ToolDB"]; } }

        [WebMethod]
        public bool ToolTest()
        {
            using (MySqlConnection conn = new MySqlConnection(ToolDB)) conn.Open();
            return true;
        }

        /// <summary>
        /// The user's row (UserID, UserName, UserGroup, UserType) when the password matches.
        /// </summary>
        [WebMethod]
        public DataSet Login(string UserID, string Password)
        {
            DataTable dtPara = DBParameter.MakeDefaultTable();
            DBParameter.Add(ref dtPara, "UserID", typeof(string), 20, UserID);
            DBParameter.Add(ref dtPara, "Password", typeof(string), 100, Password);
            return Database.ProcQuery(ToolDB, "Q", "BP_Login", dtPara, null);
        }

        /// <summary>
        /// Code and name rows of one binding source, filtered by AddWhereQuery as a row filter.
        /// </summary>
        [WebMethod]
        public DataTable GetBindingDataSource(string Name, string AddWhereQuery)
        {
            DataTable dtPara = DBParameter.MakeDefaultTable();
            DBParameter.Add(ref dtPara, "Name", typeof(string), 50, Name);
            DataSet ds = Database.ProcQuery(ToolDB, "Q", "BP_BindingSource", dtPara, null);
            DBResultInfo result = DBResultInfo.GetDBResultInfo(ref ds);
            if (!result.OK) throw new Exception(result.ErrorMsg);
            DataTable dt = ds.Tables[0];
            if (!string.IsNullOrEmpty(AddWhereQuery))
            {
                dt.DefaultView.RowFilter = AddWhereQuery;
                dt = dt.DefaultView.ToTable();
            }
            dt.TableName = Name;
            return dt;
        }

        [WebMethod]
        public DataSet ExecuteQuery(string Query) { return Database.Query(BizDB, Query); }

        [WebMethod]
        public DataSet ExecuteSave(string Query, DataSet dsData) { return Database.Save(BizDB, Query, dsData); }

        [WebMethod]
        public DataSet ExecuteProcQuery(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return Database.ProcQuery(BizDB, QueryType, ProcName, dtPara, dsData); }

        [WebMethod]
        public DataSet ExecuteProcSave(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return Database.ProcSave(BizDB, QueryType, ProcName, dtPara, dsData); }

        [WebMethod]
        public DataSet ExecuteSaveAuto(CommandType CmdType, string ProcName, DataSet dsData) { return Database.SaveAuto(BizDB, CmdType, ProcName, dsData); }

        [WebMethod]
        public DataSet ToolExecuteProcQuery(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return Database.ProcQuery(ToolDB, QueryType, ProcName, dtPara, dsData); }

        [WebMethod]
        public DataSet ToolExecuteProcSave(string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return Database.ProcSave(ToolDB, QueryType, ProcName, dtPara, dsData); }

        [WebMethod]
        public DataSet UserExecuteProcQuery(DBKind DbKind, string ConnectionString, string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return MySQLOnly(DbKind) ?? Database.ProcQuery(ConnectionString, QueryType, ProcName, dtPara, dsData); }

        [WebMethod]
        public DataSet UserExecuteProcSave(DBKind DbKind, string ConnectionString, string QueryType, string ProcName, DataTable dtPara, DataSet dsData) { return MySQLOnly(DbKind) ?? Database.ProcSave(ConnectionString, QueryType, ProcName, dtPara, dsData); }

        [WebMethod]
        public DataSet UserExecuteQuery(DBKind DbKind, string ConnectionString, string Query) { return MySQLOnly(DbKind) ?? Database.Query(ConnectionString, Query); }

        [WebMethod]
        public DataSet UserExecuteSave(DBKind DbKind, string ConnectionString, string Query, DataSet dsData) { return MySQLOnly(DbKind) ?? Database.Save(ConnectionString, Query, dsData); }

        [WebMethod]
        public DataSet UserExecuteSaveAuto(DBKind DbKind, string ConnectionString, CommandType CmdType, string ProcName, DataSet dsData) { return MySQLOnly(DbKind) ?? Database.SaveAuto(ConnectionString, CmdType, ProcName, dsData); }

        /// <summary>
        /// Only MySQL databases are reached here; any other kind answers a failed result.
        /// </summary>
        private static DataSet MySQLOnly(DBKind DbKind)
        {
            if (DbKind == DBKind.MySQL) return null;
            DataSet ds = new DataSet();
            ds.Tables.Add(DBResultInfo.MakeResultTable(new NotSupportedException(DbKind + " 데이터베이스는 지원하지 않습니다.")));
            return ds;
        }
    }
}
