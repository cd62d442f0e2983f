/*
 * Carries the outcome of a database call inside a DataSet as a one-row table named "ResultTable",
 * and turns it back into typed fields. Each MakeResultTable overload starts from
 * MakeDefaultResultTable and fills the row from a DataSet fill, a non-query count or a caught
 * exception. GetDBResultInfo later finds that table by name, copies row 0 into a DBResultInfo,
 * removes the table and returns the rest of the DataSet as Data. Both sides share the column names
 * and types, so renaming or retyping a column breaks the casts in GetDBResultInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// 저장프로시져 및 DB 함수 리턴 데이터셋에 `ResultTable` 테이블 정보 항목
    /// </summary>
    public class DBResultInfo
    {
        /// <summary>
        /// The constructor sets these to false, 0, empty strings and an empty DataSet.
        /// GetDBResultInfo overwrites only the fields whose column is present, so a missing column
        /// leaves its default.
        /// </summary>
        public Boolean OK;
        public Int32 ResultRow;
        public String ErrorCode;
        public String ErrorMsg;
        public String ErrorQuery;
        public String SqlErrorCode;
        public int ErrorState;
        public DataSet Data;

        public DBResultInfo()
        {
            OK = false;
            ResultRow = 0;
            ErrorCode = "";
            ErrorMsg = "";
            ErrorQuery = "";
            SqlErrorCode = "";
            ErrorState = 0;
            Data = new DataSet();
        }

        public static DBResultInfo GetDBResultInfo(DataSet _ds)
        {
            // The DataSet reference is passed by value here, but the ref overload still removes
            // ResultTable from the same DataSet object the caller holds.
            return GetDBResultInfo(ref _ds);
        }

        public static DBResultInfo GetDBResultInfo(ref DataSet _ds)
        {

            // Both null checks return null rather than an empty result, so callers must test for
            // null before reading OK.
            if (_ds == null)
                return null;

            if (_ds.Tables["ResultTable"] == null)
                return null;

            DataTable dt = _ds.Tables["ResultTable"];
            DBResultInfo ret = new DBResultInfo();

            // Only row 0 is read. A ResultTable with no rows makes Rows[0] throw, and a DBNull
            // cell or a column of another type makes the cast throw.
            foreach (DataColumn dc in _ds.Tables["ResultTable"].Columns)
            {
                if (dc.ColumnName == "OK")
                    ret.OK = (Boolean)dt.Rows[0][dc];

                if (dc.ColumnName == "ResultRow")
                    ret.ResultRow = (Int32)dt.Rows[0][dc];

                if (dc.ColumnName == "ErrorCode")
                    ret.ErrorCode = (String)dt.Rows[0][dc];

                if (dc.ColumnName == "ErrorMsg")
                    ret.ErrorMsg = (String)dt.Rows[0][dc];

                if (dc.ColumnName == "ErrorQuery")
                    ret.ErrorQuery = (String)dt.Rows[0][dc];

                if (dc.ColumnName == "SqlErrorCode")
                    ret.SqlErrorCode = (String)dt.Rows[0][dc];

                if (dc.ColumnName == "ErrorState")
                    ret.ErrorState = (int)dt.Rows[0][dc];
            }

            // Removing the status table leaves Data with only the query's own tables, so a second
            // GetDBResultInfo on the same DataSet returns null.
            _ds.Tables.Remove(dt);

            ret.Data = _ds;

            return ret;
        }

        /// <summary>
        /// DB 리턴셋을 만듭니다.
        /// </summary>
        public static DataTable MakeDefaultResultTable()
        {
            // The column names and types must match the casts in GetDBResultInfo.
            DataTable dtReturn = new DataTable("ResultTable");
            dtReturn.Columns.Add("OK", typeof(bool));
            dtReturn.Columns.Add("ResultRow", typeof(int));
            dtReturn.Columns.Add("ErrorCode", typeof(string));
            dtReturn.Columns.Add("ErrorMsg", typeof(string));
            dtReturn.Columns.Add("ErrorQuery", typeof(string));
            dtReturn.Columns.Add("SqlErrorCode", typeof(string));
            dtReturn.Columns.Add("ErrorState", typeof(Int32));

            dtReturn.Rows.Add(dtReturn.NewRow());

            // Fills every column so no DBNull is left for GetDBResultInfo's casts: strings get "",
            // Int32 gets -1 and bool gets false.
            foreach (DataColumn dc in dtReturn.Columns)
            {
                if (dc.DataType == typeof(string))
                    dtReturn.Rows[0][dc] = "";

                if (dc.DataType == typeof(Int32))
                    dtReturn.Rows[0][dc] = -1;
                else if (dc.DataType == typeof(bool))
                    dtReturn.Rows[0][dc] = false;
            }

            return dtReturn;
        }
        /// <summary>
        /// Exception 에러에 대한 DB 리턴셋을 만듭니다.
        /// </summary>
        public static DataTable MakeResultTable(Exception _ex)
        {
            // ResultRow -1 marks the failure alongside OK false. SqlErrorCode stays empty and
            // ErrorState 0, since a general Exception has no SQL number or state.
            DataTable dtResult = MakeDefaultResultTable();
            dtResult.Rows[0]["OK"] = false;
            dtResult.Rows[0]["ResultRow"] = -1;
            dtResult.Rows[0]["ErrorCode"] = _ex.Source + " -> " + _ex.TargetSite;
            dtResult.Rows[0]["ErrorMsg"] = _ex.Message + "\n" + _ex.StackTrace;
            dtResult.Rows[0]["ErrorQuery"] = "";

            dtResult.Rows[0]["SqlErrorCode"] = "";
            dtResult.Rows[0]["ErrorState"] = 0;

            return dtResult;
        }
        /// <summary>
        /// SqlException 에러에 대한 DB 리턴셋을 만듭니다.
        /// </summary>
        public static DataTable MakeResultTable(System.Data.SqlClient.SqlException _se)
        {
            DataTable dtResult = MakeDefaultResultTable();
            dtResult.Rows[0]["OK"] = false;
            dtResult.Rows[0]["ResultRow"] = -1;
            // ErrorCode holds the exception's HRESULT, while SqlErrorCode and ErrorState take the
            // server's error Number and State.
            dtResult.Rows[0]["ErrorCode"] = _se.ErrorCode.ToString();
            dtResult.Rows[0]["ErrorMsg"] = _se.Message;
            dtResult.Rows[0]["ErrorQuery"] = "";

            dtResult.Rows[0]["SqlErrorCode"] = _se.Number.ToString();
            dtResult.Rows[0]["ErrorState"] = _se.State;

            return dtResult;
        }
        /// <summary>
        /// OleDbException 에러에 대한 DB 리턴셋을 만듭니다.
        /// </summary>
        public static DataTable MakeResultTable(System.Data.OleDb.OleDbException _se)
        {
            DataTable dtResult = MakeDefaultResultTable();
            dtResult.Rows[0]["OK"] = false;
            dtResult.Rows[0]["ResultRow"] = -1;
            dtResult.Rows[0]["ErrorCode"] = _se.ErrorCode.ToString();
            dtResult.Rows[0]["ErrorMsg"] = _se.Message;
            // For OLE DB the exception Source goes into ErrorQuery. The native code comes from the
            // first entry of Errors, or stays empty when that collection is empty.
            dtResult.Rows[0]["ErrorQuery"] = _se.Source;

            dtResult.Rows[0]["SqlErrorCode"] = _se.Errors.Count > 0 ? _se.Errors[0].NativeError.ToString() : "";
            dtResult.Rows[0]["ErrorState"] = 0;

            return dtResult;
        }
        /// <summary>
        /// ExecuteNonQuery 결과에 대한 DB 리턴셋을 만듭니다.
        /// </summary>
        public static DataTable MakeResultTable(DataSet _ds, Int32 _ResultRow)
        {
            // Builds the success row from the DataSet first, then replaces its summed row count
            // with the given count, so ResultRow reports rows changed rather than rows returned.
            DataTable dtResult = MakeResultTable(_ds);
            dtResult.Rows[0]["ResultRow"] = _ResultRow;

            return dtResult;
        }

        /// <summary>
        /// DataAdapter.Fill 결과에 대한 DB 리턴셋을 만듭니다.
        /// </summary>
        public static DataTable MakeResultTable(DataSet _ds)
        {
            DataTable dtResult = MakeDefaultResultTable();

            Int32 iResult = 0;
            // ResultRow is the total of rows across every table; for example, tables of 3 and 5
            // rows give 8. An empty DataSet gives 0, and a null one throws here.
            foreach (DataTable dt in _ds.Tables)
            {
                iResult += dt.Rows.Count;
            }

            dtResult.Rows[0]["OK"] = true;
            dtResult.Rows[0]["ResultRow"] = iResult;
            dtResult.Rows[0]["ErrorCode"] = "";
            dtResult.Rows[0]["ErrorMsg"] = "";
            dtResult.Rows[0]["ErrorQuery"] = "";

            dtResult.Rows[0]["SqlErrorCode"] = "";
            dtResult.Rows[0]["ErrorState"] = 0;

            return dtResult;
        }

    }
}
