/*
 * Runs SQL text and stored procedures over OLE DB and reports each outcome by appending a table
 * from DBResultInfo.MakeResultTable to the caller's DataSet instead of throwing, though
 * ExecuteProcQuery lets a failure to load parameter metadata and ExecuteSave a failure to open its
 * connection escape. Reads go through an OleDbDataAdapter that opens and closes its own
 * connection, while ExecuteSave and ExecuteProcSave open a connection, work under one transaction
 * and roll back on any exception. The procedure methods first call GetProcedureParameters to get
 * one row per procedure parameter, map DATA_TYPE through ConvertDbType, and take caller values
 * from ParaName/FieldValue rows. The connection string and timeout are instance state read on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Rallelix.Framework.Library
{
	public class DBAdapterForOleDB
	{
		#region Variable Definition.

		/// <summary>
		/// Starts empty, so an instance made with the parameterless constructor needs
		/// ConnectionString set before any execute method is called.
		/// </summary>
		private string _ConnectionString = "";
		/// <summary>
		/// Seconds, so 600 is ten minutes; only ExecuteQuery and ExecuteSave copy it onto their
		/// commands.
		/// </summary>
		private int _CommandTimeout = 600;

		#endregion

		#region Constructor and Property

		/// <summary>
		/// 생성자
		/// </summary>
		public DBAdapterForOleDB()
		{
		}

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="ConnectString">디비접속문자열</param>
		public DBAdapterForOleDB(string ConnectString)
		{
			_ConnectionString = ConnectString;
		}

		
		/// <summary>
		/// 디비접속문자열
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return _ConnectionString;
			}
			set
			{
				_ConnectionString = value;
			}
		}

		/// <summary>
		/// 명령 타임아웃
		/// </summary>
		public int CommandTimeout
		{
			get { return _CommandTimeout; }
			set { _CommandTimeout = value; }
		}
		#endregion

		#region Manual Query...
	
		/// <summary>
		/// 하나의 쿼리만 실행한다.(Select, Insert, Delete, Update, Etc)
		/// </summary>
		/// <param name="strQuery">SQL Query문</param>
		/// <param name="dsData">실행후 데이터셋</param>
		public void ExecuteQuery(string strQuery, ref DataSet dsData)
		{
			OleDbDataAdapter adapter = null;
			int rowAffect = 0;
			try
			{
				// Built from the connection string, the adapter opens and closes its own
				// connection inside FillSchema and Fill.
				adapter = new OleDbDataAdapter(strQuery, _ConnectionString);
				adapter.SelectCommand.CommandTimeout = _CommandTimeout;

			    // Creating the tables with the source's column types and keys first means Fill
			    // loads rows into a schema that matches the database.
			    adapter.FillSchema(dsData, SchemaType.Source);
				// Fill returns the number of rows it added or refreshed, which is what the result
				// table receives.
				rowAffect = adapter.Fill(dsData);
				// Added after the data tables, the result table is always the last table in the
				// DataSet.
				dsData.Tables.Add(DBResultInfo.MakeResultTable(dsData, rowAffect));
			}
			catch (OleDbException ex)
			{
				dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			catch(Exception ex)
			{
				dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			finally
			{
				// The adapter is still null when its constructor threw, so the check avoids a
				// second exception here.
				if(adapter != null)adapter.Dispose();
			}
		}

		/// <summary>
		/// 하나의 쿼리만 실행한다.(Insert, Delete, Update)
		/// </summary>
		/// <param name="strQuery">SQL Query문</param>
		/// <param name="dsData">실행후 데이터셋</param>
		public void ExecuteSave(string strQuery, ref DataSet dsData)
		{
			// Opening and beginning the transaction happen before the try, so a failure there
			// reaches the caller instead of a result table.
			OleDbConnection conn = new OleDbConnection(_ConnectionString);
			conn.Open();
			OleDbTransaction transaction = conn.BeginTransaction();
			OleDbCommand cmd = new OleDbCommand(strQuery, conn, transaction);
			cmd.CommandTimeout = _CommandTimeout;
			int rowAffect = 0;
			// Because dsData is passed by ref, a caller that passed null receives the new DataSet.
			if(dsData == null)dsData = new DataSet();
			try
			{
				// ExecuteNonQuery returns -1 for statements that change no rows; the commit only
				// runs once it returns.
				rowAffect = cmd.ExecuteNonQuery();
				transaction.Commit();
				dsData.Tables.Add(DBResultInfo.MakeResultTable(dsData, rowAffect));
			}
			catch (OleDbException ex)
			{
				// Rolling back undoes anything the statement did before it failed, so nothing
				// partial is committed.
				transaction.Rollback();
				dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			finally
			{
				transaction.Dispose();
				cmd.Dispose();
				conn.Close();
				conn.Dispose();
			}
		}
		#endregion

		#region Manual Procedure...
		/// <summary>
		/// QueryType "I" returns only the result shape, any other value returns data; the metadata
		/// lookup runs outside the try, so its exceptions propagate to the caller.
		/// </summary>
		public void ExecuteProcQuery(string QueryType, string ProcName, ref DataTable dtPara, ref DataSet dsData)
		{
			OleDbDataAdapter adapter = null;
			DataTable dtParaList = null;
			GetProcedureParameters(ProcName, ref dtParaList);
			if(dtParaList == null) throw new Exception("프로시져 파라메터 정보를 가져오는데 실패했습니다!");
			try
			{
				adapter = new OleDbDataAdapter(ProcName, _ConnectionString);
				adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

				switch(QueryType)
				{
					case "I":
						foreach (DataRow dr in dtParaList.Rows)
						{
							// A parameter without a length (a number or a date) is added with size 0.
							adapter.SelectCommand.Parameters.Add(dr["PARAMETER_NAME"].ToString(), this.ConvertDbType(dr["DATA_TYPE"].ToString()), (SF.IsNullOrEmpty(dr["CHARACTER_MAXIMUM_LENGTH"]) ? (short)0 : short.Parse(dr["CHARACTER_MAXIMUM_LENGTH"].ToString())), dr["PARAMETER_NAME"].ToString().Replace("@",""));
						}
						foreach (OleDbParameter pa in adapter.SelectCommand.Parameters)
						{
							// Every parameter is given an empty string so none is sent without a
							// value; @QueryType is overwritten next, so the procedure must declare
							// it or the indexer throws.
							pa.Value = "";
						}
						adapter.SelectCommand.Parameters["@QueryType"].Value = QueryType;
						break;
					default:
						foreach (DataRow dr in dtParaList.Rows)
						{
							adapter.SelectCommand.Parameters.Add(dr["PARAMETER_NAME"].ToString(), this.ConvertDbType(dr["DATA_TYPE"].ToString()), (SF.IsNullOrEmpty(dr["CHARACTER_MAXIMUM_LENGTH"]) ? (short)0 : short.Parse(dr["CHARACTER_MAXIMUM_LENGTH"].ToString())), dr["PARAMETER_NAME"].ToString().Replace("@", ""));
						}
						// Only parameters named in dtPara get values, and ParaName must match
						// PARAMETER_NAME with its '@', e.g. "@UserId"; an unknown name throws and
						// becomes a result table.
						if(dtPara.Rows.Count > 0)
						{
							foreach(DataRow dr in dtPara.Rows)
							{
								adapter.SelectCommand.Parameters[dr["ParaName"].ToString()].Value = dr["FieldValue"];
							}
						}
						adapter.SelectCommand.Parameters["@QueryType"].Value = QueryType;
						break;
				}
				// For "I" no rows are read, so the caller gets empty tables shaped like the
				// procedure's result.
				if (QueryType == "I")
					adapter.FillSchema(dsData, SchemaType.Source);
				else
					adapter.Fill(dsData);
				dsData.Tables.Add(DBResultInfo.MakeResultTable(dsData));
			}
			catch (OleDbException ex)
			{
				dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			catch (Exception ex)
			{
				dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			finally
			{
				if(adapter != null)adapter.Dispose();
			}
		}

		/// <summary>
		/// Writes the row changes of _dsData.Tables[0] through one stored procedure used as the
		/// delete, update and insert command, all under one transaction.
		/// </summary>
		public void ExecuteProcSave(string QueryType, string ProcName, ref DataTable _dtPara, ref DataSet _dsData)
		{
			OleDbConnection conn = new OleDbConnection(_ConnectionString);
			OleDbDataAdapter da = new OleDbDataAdapter();
			OleDbTransaction trans = null;
			DataTable dtParaList = null;
			
			try
			{
				// Unlike ExecuteProcQuery, this lookup is inside the try, so its failure is
				// recorded as a result table.
				GetProcedureParameters(ProcName, ref dtParaList);
				if (dtParaList == null) throw new Exception("프로시져 파라메터 정보를 가져오는데 실패했습니다!");

				conn.Open();
				trans = conn.BeginTransaction();
				
				// All three commands share one connection and transaction, so every row change
				// commits or rolls back together.
				da.DeleteCommand = new OleDbCommand(ProcName, conn, trans);
				da.UpdateCommand = new OleDbCommand(ProcName, conn, trans);
				da.InsertCommand = new OleDbCommand(ProcName, conn, trans);

				da.DeleteCommand.CommandType = CommandType.StoredProcedure;
				da.UpdateCommand.CommandType = CommandType.StoredProcedure;
				da.InsertCommand.CommandType = CommandType.StoredProcedure;

				foreach (DataRow dr in dtParaList.Rows)
				{
					int size = 0;
					string sParaName = "";

					String ParameterName = dr["PARAMETER_NAME"].ToString();
					System.Data.OleDb.OleDbType OleDbTypes = this.ConvertDbType(dr["DATA_TYPE"].ToString());
					if (!SF.IsNullOrEmpty(dr["CHARACTER_MAXIMUM_LENGTH"])) size = int.Parse(dr["CHARACTER_MAXIMUM_LENGTH"].ToString());
					// Dropping one character marks key fields: "@@Id" becomes "@Id", is flagged as
					// a key and maps to source column "Id", while "@Name" becomes "Name" and is
					// not a key.
					sParaName = dr["PARAMETER_NAME"].ToString().Remove(0, 1);
					bool isPKField = false;
					if (sParaName.StartsWith("@")) { isPKField = true; sParaName = dr["PARAMETER_NAME"].ToString().Replace("@", ""); }

					da.DeleteCommand.Parameters.Add(ParameterName, OleDbTypes, size, sParaName);
					da.UpdateCommand.Parameters.Add(ParameterName, OleDbTypes, size, sParaName);
					da.InsertCommand.Parameters.Add(ParameterName, OleDbTypes, size, sParaName);

					// Key parameters read the row's original value, so a row whose key was edited
					// is still passed its old key.
					if (isPKField)
					{
						da.DeleteCommand.Parameters[ParameterName].SourceVersion = DataRowVersion.Original;
						da.UpdateCommand.Parameters[ParameterName].SourceVersion = DataRowVersion.Original;
						da.InsertCommand.Parameters[ParameterName].SourceVersion = DataRowVersion.Original;
					}
					// Modes other than IN and INOUT leave the parameter's default direction.
					if (dr["PARAMETER_MODE"].ToString() == "IN")
					{
						da.DeleteCommand.Parameters[ParameterName].Direction = ParameterDirection.Input;
						da.UpdateCommand.Parameters[ParameterName].Direction = ParameterDirection.Input;
						da.InsertCommand.Parameters[ParameterName].Direction = ParameterDirection.Input;
					}
					if (dr["PARAMETER_MODE"].ToString() == "INOUT")
					{
						da.DeleteCommand.Parameters[ParameterName].Direction = ParameterDirection.InputOutput;
						da.UpdateCommand.Parameters[ParameterName].Direction = ParameterDirection.InputOutput;
						da.InsertCommand.Parameters[ParameterName].Direction = ParameterDirection.InputOutput;
					}
				}
				// A caller value clears SourceColumn so the same fixed value goes to every row;
				// names the procedure lacks are skipped rather than failing.
				foreach (DataRow dr in _dtPara.Rows)
				{
					if (!da.InsertCommand.Parameters.Contains(dr["ParaName"].ToString())) continue;
					da.DeleteCommand.Parameters[dr["ParaName"].ToString()].SourceColumn = null;
					da.UpdateCommand.Parameters[dr["ParaName"].ToString()].SourceColumn = null;
					da.InsertCommand.Parameters[dr["ParaName"].ToString()].SourceColumn = null;
					da.DeleteCommand.Parameters[dr["ParaName"].ToString()].Value = dr["FieldValue"];
					da.UpdateCommand.Parameters[dr["ParaName"].ToString()].Value = dr["FieldValue"];
					da.InsertCommand.Parameters[dr["ParaName"].ToString()].Value = dr["FieldValue"];
				}
				// @QueryType is never read from a row column, only from the value set below.
				da.DeleteCommand.Parameters["@QueryType"].SourceColumn = null;
				da.UpdateCommand.Parameters["@QueryType"].SourceColumn = null;
				da.InsertCommand.Parameters["@QueryType"].SourceColumn = null;
				switch (QueryType)
				{
					// With "S" each command tells the procedure its action: deleted rows send "D",
					// modified rows "U", added rows "N"; any other QueryType is sent unchanged to
					// all three.
					case "S":
						da.DeleteCommand.Parameters["@QueryType"].Value = "D";
						da.UpdateCommand.Parameters["@QueryType"].Value = "U";
						da.InsertCommand.Parameters["@QueryType"].Value = "N";
						break;
					default:
						da.DeleteCommand.Parameters["@QueryType"].Value = QueryType;
						da.UpdateCommand.Parameters["@QueryType"].Value = QueryType;
						da.InsertCommand.Parameters["@QueryType"].Value = QueryType;
						break;
				}
				// Each row that saves successfully is accepted and becomes Unchanged, so a repeat
				// call does not resend it.
				da.AcceptChangesDuringUpdate = true;

				// Only the first table is written; Update picks the command matching each row's
				// state and returns the number of rows saved.
				int rowAffect = da.Update(_dsData.Tables[0]);
				
				trans.Commit();
				_dsData.Tables.Add(DBResultInfo.MakeResultTable(_dsData, rowAffect));
			}
			catch (OleDbException ex)
			{
				// trans is null when the failure came before BeginTransaction, such as the
				// metadata lookup or Open.
				if (trans != null) trans.Rollback();
				_dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			catch (Exception ex)
			{
				if (trans != null) trans.Rollback();
				_dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			finally
			{
				if (dtParaList != null) dtParaList.Dispose();
				da.Dispose();
				if (trans != null) trans.Dispose();
				conn.Dispose();
			}
		}

		#endregion

		#region Automatic Command Builder...
		/// <summary>
		/// OleDbCommandBuilder derives insert, update and delete commands from the select given by
		/// _CmdType and _ProcName, which needs key column information to build update and delete;
		/// no transaction is used, so each row's command stands alone.
		/// </summary>
		public void ExecuteSaveAuto(CommandType _CmdType, string _ProcName, ref DataSet _dsData)
		{
			OleDbDataAdapter da = new OleDbDataAdapter(_ProcName, _ConnectionString);
			try
			{
				da.SelectCommand.CommandType = _CmdType;
				da.SelectCommand.CommandText = _ProcName;

				// 커맨드 빌더를 불러온다.
				OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
				// 상태 변경된 데이터의 반영 처리 후 반영 성공 건수가 반환된다.
				int rowAffect = da.Update(_dsData);
				_dsData.Tables.Add(DBResultInfo.MakeResultTable(_dsData, rowAffect));
			}
			catch (OleDbException ex)
			{
				_dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			catch (Exception ex)
			{
				_dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
			}
			finally
			{
				da.Dispose();
			}
		}
		/// <summary>
		/// Runs BP_ProcParameters for ProcName; callers rely on its first table having
		/// PARAMETER_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH and PARAMETER_MODE columns.
		/// </summary>
		private void GetProcedureParameters(string ProcName, ref DataTable dtParaList)
		{
			OleDbDataAdapter adapter = new OleDbDataAdapter("BP_ProcParameters", _ConnectionString);
			adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			adapter.SelectCommand.Parameters.AddWithValue("@ProcName", ProcName);
			DataSet ds = new DataSet();
			try
			{
				adapter.Fill(ds);
				// A procedure call that returns no result set raises an error naming ProcName,
				// which the catch rethrows.
				if (ds.Tables.Count == 0) throw new Exception(ProcName + " 프로시져의 파라메터 정보검색에 실패했습니다.\r\nFrom GetProcedureParameters Method");
				dtParaList = ds.Tables[0];
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				ds.Dispose();
				adapter.Dispose();
			}
		}

		#endregion

		/// <summary>
		/// Matching is exact and case-sensitive; "numeric" shares Decimal with "decimal", and any
		/// unlisted name such as "int" or "nvarchar" falls back to VarChar.
		/// </summary>
		private OleDbType ConvertDbType(string _TypeText)
		{
			if (_TypeText == "bigint") return System.Data.OleDb.OleDbType.BigInt;
			if (_TypeText == "binary") return System.Data.OleDb.OleDbType.Binary;
			if (_TypeText == "char") return System.Data.OleDb.OleDbType.Char;
			if (_TypeText == "date") return System.Data.OleDb.OleDbType.Date;
			if (_TypeText == "decimal") return System.Data.OleDb.OleDbType.Decimal;
			if (_TypeText == "integer") return System.Data.OleDb.OleDbType.Integer;
			if (_TypeText == "numeric") return System.Data.OleDb.OleDbType.Decimal;
			if (_TypeText == "smallint") return System.Data.OleDb.OleDbType.SmallInt;
			if (_TypeText == "tinyint") return System.Data.OleDb.OleDbType.TinyInt;
			if (_TypeText == "varbinary") return System.Data.OleDb.OleDbType.VarBinary;
			if (_TypeText == "varchar") return System.Data.OleDb.OleDbType.VarChar;
			return System.Data.OleDb.OleDbType.VarChar;
		}
	}
}
