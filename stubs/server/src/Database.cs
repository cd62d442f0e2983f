// Stand-in of the product's server: runs the framework's stored-procedure calls on MariaDB.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using Rallelix.Framework.Library;

namespace Rallelix.StubServer
{
    /// <summary>
    /// Every call answers a DataSet whose last table is DBResultInfo's ResultTable; a failure
    /// answers OK=false.
    /// </summary>
    public static class Database
    {
        public static DataSet Query(string connectionString, string query)
        {
            DataSet ds = new DataSet();
            try
            {
                using (MySqlDataAdapter da = new MySqlDataAdapter(query, connectionString)) da.Fill(ds);
                ds.Tables.Add(DBResultInfo.MakeResultTable(ds));
            }
            catch (Exception ex) { ds.Tables.Add(DBResultInfo.MakeResultTable(ex)); }
            return ds;
        }

        public static DataSet Save(string connectionString, string query, DataSet ds)
        {
            ds = ds ?? new DataSet();
            try
            {
                int rows;
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    using (MySqlTransaction tran = conn.BeginTransaction())
                    {
                        rows = new MySqlCommand(query, conn, tran).ExecuteNonQuery();
                        tran.Commit();
                    }
                }
                ds.Tables.Add(DBResultInfo.MakeResultTable(ds, rows));
            }
            catch (Exception ex) { ds.Tables.Add(DBResultInfo.MakeResultTable(ex)); }
            return ds;
        }

        /// <summary>
        /// Calls the procedure with its declared parameters, each from the parameter table by name,
        /// QueryType from queryType; "I" returns only the result's columns.
        /// </summary>
        public static DataSet ProcQuery(string connectionString, string queryType, string procName, DataTable dtPara, DataSet ds)
        {
            ds = ds ?? new DataSet();
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    MySqlCommand cmd = ProcCommand(conn, procName);
                    foreach (MySqlParameter p in cmd.Parameters) p.Value = Value(p.SourceColumn, queryType, dtPara, null);
                    using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
                    {
                        if (queryType == "I") da.FillSchema(ds, SchemaType.Source);
                        else da.Fill(ds);
                    }
                }
                ds.Tables.Add(DBResultInfo.MakeResultTable(ds));
            }
            catch (Exception ex) { ds.Tables.Add(DBResultInfo.MakeResultTable(ex)); }
            return ds;
        }

        /// <summary>
        /// Calls the procedure once for each added, changed or deleted row of the first table in
        /// one transaction: with "S" QueryType is N, U or D by the row's state, else queryType.
        /// Values of the parameter table are fixed for every row.
        /// </summary>
        public static DataSet ProcSave(string connectionString, string queryType, string procName, DataTable dtPara, DataSet ds)
        {
            MySqlTransaction tran = null;
            try
            {
                DataTable table = ds.Tables[0];
                int rows = 0;
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    MySqlCommand cmd = ProcCommand(conn, procName);
                    cmd.Transaction = tran = conn.BeginTransaction();
                    foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Unchanged).ToList())
                    {
                        string rowType = queryType != "S" ? queryType
                            : row.RowState == DataRowState.Deleted ? "D" : row.RowState == DataRowState.Added ? "N" : "U";
                        foreach (MySqlParameter p in cmd.Parameters) p.Value = Value(p.SourceColumn, rowType, dtPara, row);
                        cmd.ExecuteNonQuery();
                        rows++;
                    }
                    tran.Commit();
                }
                table.AcceptChanges();
                ds.Tables.Add(DBResultInfo.MakeResultTable(ds, rows));
            }
            catch (Exception ex)
            {
                if (tran != null && tran.Connection != null) tran.Rollback();
                ds.Tables.Add(DBResultInfo.MakeResultTable(ex));
            }
            return ds;
        }

        /// <summary>
        /// Saves the first table through a command builder on the given select.
        /// </summary>
        public static DataSet SaveAuto(string connectionString, CommandType cmdType, string procName, DataSet ds)
        {
            try
            {
                int rows;
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                using (MySqlDataAdapter da = new MySqlDataAdapter(new MySqlCommand(procName, conn) { CommandType = cmdType }))
                using (MySqlCommandBuilder cb = new MySqlCommandBuilder(da))
                {
                    rows = da.Update(ds.Tables[0]);
                }
                ds.Tables.Add(DBResultInfo.MakeResultTable(ds, rows));
            }
            catch (Exception ex) { ds.Tables.Add(DBResultInfo.MakeResultTable(ex)); }
            return ds;
        }

        /// <summary>
        /// A CALL of the procedure with one parameter a declared parameter, found in
        /// information_schema; SourceColumn holds the parameter's name.
        /// </summary>
        private static MySqlCommand ProcCommand(MySqlConnection conn, string procName)
        {
            MySqlCommand find = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @ProcName AND PARAMETER_NAME IS NOT NULL ORDER BY ORDINAL_POSITION", conn);
            find.Parameters.AddWithValue("@ProcName", procName);
            MySqlCommand exists = new MySqlCommand("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = @ProcName", conn);
            exists.Parameters.AddWithValue("@ProcName", procName);
            if (Convert.ToInt32(exists.ExecuteScalar()) == 0) throw new Exception(procName + " 프로시져가 없습니다.");

            List<string> names = new List<string>();
            using (MySqlDataReader reader = find.ExecuteReader())
                while (reader.Read()) names.Add(reader.GetString(0));

            MySqlCommand cmd = new MySqlCommand("CALL `" + procName + "`(" + string.Join(", ", names.Select((n, i) => "@p" + i)) + ")", conn);
            for (int i = 0; i < names.Count; i++) cmd.Parameters.Add(new MySqlParameter("@p" + i, null) { SourceColumn = names[i] });
            return cmd;
        }

        private static object Value(string name, string queryType, DataTable dtPara, DataRow row)
        {
            if (name == "QueryType") return queryType;
            if (dtPara != null)
                foreach (DataRow para in dtPara.Rows)
                    if (string.Format("{0}", para["ParaName"]) == "@" + name || string.Format("{0}", para["FieldName"]) == name) return para["FieldValue"] ?? DBNull.Value;
            if (row != null && row.Table.Columns.Contains(name))
                return row[name, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
            return DBNull.Value;
        }
    }
}
