/*
 * Gives screens a shared base that runs queries, stored-procedure calls and saves, binds the
 * results to DataGridViewDev grids and PanelDev panels, and prepares the controls when the form
 * loads. Each data method checks Browser first and then ServiceBusiness, and throws when neither
 * is set. With Browser, failures go to its status line or error window and the method returns
 * false. With ServiceBusiness, failures are thrown as exceptions. At load, Form_Load reaches
 * SetComponents, which walks the control tree: it colours required editors, binds combo and check
 * sources, hooks popups and runs each grid's initial "I" query. ActiveGrid, which the Enter
 * handler sets, and the ToolDatabase flag, which the Tool* wrappers set, are the state that the
 * entry points share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Rallelix.Framework.Library;
using Rallelix.Framework.Controls;

namespace Rallelix.Framework.Forms
{
	/// <summary>
	/// FrameForm에 대한 요약 설명입니다.
	/// </summary>
	public class FrameForm : BaseForm
	{
		/// <summary>
		/// Starts as null and is set only by SetActiveGrid, which runs on Enter for Edit-mode
		/// grids. The parameterless GridRowAdd and GridRowDelete act on it, and so does
		/// CallPopupForGrid.
		/// </summary>
		public DataGridViewDev		ActiveGrid;	// 대상 그리드
		/// <summary>
		/// Cleared to null by both constructors; nothing in this class reads it.
		/// </summary>
		public object[] 		Parameter;	// 화면 실행후 파라미터 셋팅값
		/// <summary>
		/// Initialised to No and never assigned in this class, so DeleteConfirm returns true
		/// without showing a prompt.
		/// </summary>
		private YesNo			enDeleteConfirm = YesNo.No;
		/// <summary>
		/// True only while ToolExecuteProcQuery or ToolExecuteProcSave is running. The panel
		/// overloads of ExecuteProcQuery and ExecuteProcSave read it to choose the Tool* backend
		/// calls.
		/// </summary>
		private bool			ToolDatabase = false;	// 패널 조회, 저장을 Tool DB로 실행
		private System.ComponentModel.IContainer components = null;

		public FrameForm()
		{
			InitializeComponent();
			ActiveGrid		= null;
			Parameter		= null;
		}
			
		/// <summary>
		/// Builds the designer layout first and then hands the server name, domain and virtual path
		/// to SetService.
		/// </summary>
		public FrameForm(string _ServerName,string _ServerDomain,string _ServerVitualPath )
		{
			InitializeComponent();
			ActiveGrid		= null;
			Parameter		= null;
			SetService(_ServerName,_ServerDomain,_ServerVitualPath);
		}

		# region Form Load 함수
		/// <summary>
		/// Subscribed to Load in InitializeComponent, so control setup runs once the form is about
		/// to be shown.
		/// </summary>
		public void Form_Load(object sender, EventArgs e)
		{
			FormLoadEvent(sender,e);
		}

		//Form Load
		protected void FormLoadEvent(object sender, System.EventArgs e)
		{
			// Starts the recursive setup from the form's top-level controls.
			SetComponents(Controls);
		}
		# endregion 
		# region Close()
		//Form Close
		public new void Close()
		{
			// The flag is raised before the control tree is walked and before the base Form.Close
			// runs.
			IsFormClosing = true;
			ControlDataClear(Controls);  
			((Form)this).Close();
		}

		/// <summary>
		/// Walks the control tree recursively and descends only into controls that have children.
		/// The walk returns from the current level as soon as it meets a control whose exact type
		/// is DataGridViewDev.
		/// </summary>
		private void ControlDataClear(System.Windows.Forms.Control.ControlCollection controls)
		{
			foreach(Control c in controls)
			{
				if(c.GetType()==typeof(DataGridViewDev))
				{
					return;
				}
				if(c.HasChildren) ControlDataClear(c.Controls);
			}
		}
		# endregion
		# region Grid 이벤트 처리
		/// <summary>
		/// Hooked to Enter in SetGridComponentBinding. The exact-type test means only a
		/// DataGridViewDev itself, not a subclass, becomes ActiveGrid and gets the Fixed3D border.
		/// </summary>
		private void SetActiveGrid(object sender, System.EventArgs e)
		{
			// 마지막에 포커스를 가졌던 Grid 를 활성화된 Grid 로 설정
			if(sender==null) return;
			if(sender.GetType()==typeof(DataGridViewDev))
			{
				ActiveGrid	= sender as DataGridViewDev;
				ActiveGrid.BorderStyle = BorderStyle.Fixed3D;
			}
		}
		# endregion

		# region 프로세스 실행 Method

		# region object 반영 
		/// <summary>
		/// The MessageBox result is stored in the form's DialogResult. Only Yes confirms; No and
		/// Cancel both return false.
		/// </summary>
		public bool DeleteConfirm()
		{
			if(enDeleteConfirm==YesNo.No) return true;

			// 삭제 확인 메시지 처리
			DialogResult =	MessageBox.Show("정말 삭제 하시겠습니까?","확인!", MessageBoxButtons.YesNoCancel);
			if(DialogResult==DialogResult.Yes) return true;
			else return false;
		}
		# endregion  

		# region ExecuteQuery : Query 실행
		/// <summary>
		/// System.Collections.ArrayList 구조의 Row Struct 반환
		/// </summary>
		/// <param name="_Query"></param>
		/// <returns></returns>
		public System.Collections.ArrayList ExecuteQuery2ArrayList(string _Query)
		{
			// Returns just the first row of the first result table as a flat list of column
			// values. For example, columns (ID, NAME) with three rows yield [ID0, NAME0]. The list
			// is empty when there is no table or no row. The method returns null after a failure
			// reported through Browser and throws for every other failure.
			DataSet dsQuery = new DataSet();

			if(Browser != null)
			{
				// Browser fills dsQuery through the ref argument and reports status separately in
				// the returned DBResultInfo.
				DBResultInfo resultInfo = Browser.ExecuteQuery(_Query, ref dsQuery);
				if(resultInfo == null)
					throw new Exception("조회중 예측하지 못한 오류가 발생");

				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return null;
				}
			}
			else if(ServiceBusiness != null)
			{
				DataSet ds = ServiceBusiness.ExecuteQuery(_Query);
				// In ServiceBusiness mode the status is read out of the returned DataSet itself.
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref ds);
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}
				// A null result keeps the empty DataSet created above, so the table check below
				// still works.
				if(ds != null) dsQuery = ds;
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}

			System.Collections.ArrayList alResult = new System.Collections.ArrayList();

			// Both conditions are needed: a set without tables, or a first table without rows,
			// leaves the list empty instead of indexing past the end.
			if( dsQuery.Tables.Count > 0 && dsQuery.Tables[0].Rows.Count>0)
			{
				foreach(object value in dsQuery.Tables[0].Rows[0].ItemArray)
					alResult.Add(value);
			}

			return alResult;
		}

		public bool ExecuteQuery(string strQuery, params DataGridViewDev[] Grid)
		{
			// Result tables map to grids by position, so Grid[i] receives Tables[i]. A null entry
			// skips its table but still uses up its index. The Grid null check only triggers when
			// a caller passes null explicitly in place of the params array.
			DataSet dsQuery = new DataSet();

			// 클라이언트 모드
			if(Browser != null)
			{
				if(Grid == null)
				{
					Browser.SetStatusMessage("바인딩 대상이 없습니다.!");
					return false;
				}

				Browser.SetStatusMessage("조회중입니다.");

				// Gives the Browser call a fresh DataSet to fill through the ref parameter.
				dsQuery = new System.Data.DataSet();
				DBResultInfo resultInfo = Browser.ExecuteQuery(strQuery,ref dsQuery);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("조회 오류!");
					return false;			
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}
				// ResultRow is the row count that the backend reports, shown in the status bar
				// after a successful query.
				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료가 조회되었습니다.");
			}
			else if(ServiceBusiness != null)
			{
				if(Grid == null)
				{
					throw new Exception("바인딩 대상이 없습니다.!");	
				}

				dsQuery = ServiceBusiness.ExecuteQuery(strQuery);

				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref dsQuery);

				if(resultInfo == null)
				{					
					throw new Exception("조회중 예상치 못한 오류가 발생되었습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다."+resultInfo.ErrorMsg);	
				}
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}

			// 그리드에 데이터 바인딩
			for(int i = 0;i<Grid.Length;i++)
			{
				if(Grid[i] == null)
					continue;

				// Every non-null grid needs a matching table. For example, passing (gridA, null,
				// gridC) requires at least three tables, and Tables[1] is ignored. The copy gives
				// the grid its own table, detached from dsQuery.
				DataTable dt = dsQuery.Tables[i].Copy();
				GridDataBinding("I",Grid[i],dt);
				GridDataBinding("Q",Grid[i],dt);
			}

			return true;
		}

		public bool UserExecuteQuery(DBKind DbKind, string ConnectionString, string strQuery, params DataGridViewDev[] Grid)
		{
			// Mirrors ExecuteQuery, but the backend runs against the database chosen by DbKind and
			// ConnectionString. The same positional rule maps result tables to grids.
			DataSet dsQuery = new DataSet();

			// 클라이언트 모드
			if(Browser != null)
			{
				if(Grid == null)
				{
					Browser.SetStatusMessage("바인딩 대상이 없습니다.!");
					return false;
				}

				Browser.SetStatusMessage("조회중입니다.");

				DBResultInfo resultInfo = Browser.UserExecuteQuery(DbKind, ConnectionString, strQuery, ref dsQuery);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("조회중 예상치 못한 오류가 발생했습니다.");
					return false;			
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}
				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료가 조회되었습니다.");
			}
			else if(ServiceBusiness != null)
			{
				if(Grid == null)
				{
					throw new Exception("바인딩 대상이 없습니다.!");	
				}

				dsQuery = ServiceBusiness.UserExecuteQuery(DbKind, ConnectionString, strQuery);

				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref dsQuery);
				if(resultInfo == null)
				{
					throw new Exception("조회중 예상치 못한 오류가 발생했습니다.");
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}

			// 그리드에 데이터 바인딩
			for(int i = 0;i<Grid.Length;i++)
			{
				if(Grid[i] == null)
					continue;

				DataTable dt = dsQuery.Tables[i].Copy();
				GridDataBinding("I",Grid[i],dt);
				GridDataBinding("Q",Grid[i],dt);
			}

			return true;
		}

		# endregion

		# region ExecuteProcQuery

		/// <summary>
		/// Grid : 호출자가 별도로 조회조건을 갖는 Controls에 inParameter값을 넣어주어야 한다.
		/// Panel: 서버에서 자동으로 화면에 바인딩 된 각 컨트롤 하위 편집 Control들에서 파라미터 값을 생성
		/// </summary>
		/// <param name="_QueryType"></param>
		/// <param name="_ProcName"></param>
		/// <param name="_dtPara"></param>
		/// <param name="Controls"></param>
		/// <returns></returns>
		public bool ExecuteProcQuery(string _QueryType,string _ProcName, ref DataTable _dtPara,params System.Windows.Forms.Control[] Controls)
		{
			// The caller supplies the parameter table already filled. Controls[k] receives
			// Tables[k]. Controls beyond the table count are skipped, and panels are bound at row
			// 0. Only exact PanelDev or DataGridViewDev types are accepted; any other type throws,
			// even if earlier controls in the list were already bound.
			if(SF.IsNullOrEmpty(_ProcName)) throw new Exception("조회 프로시져가 지정되지 않았습니다.");	
			if(Controls == null) throw new Exception("바인딩 대상 컨트롤이 없습니다.");	

			// 파라미터 정보 셋팅 Method2 - Control이 별도로 지정
			DataSet dsQuery = new DataSet();

			// 클라이언트 모드
			int iIndex;

			if(Browser != null)
			{
				DBResultInfo resultInfo = Browser.ExecuteProcQuery(_QueryType, _ProcName, _dtPara, ref dsQuery);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("조회중 예측하지 못한 오류가 발생했습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;
				}
			}
			else if(ServiceBusiness != null)
			{
				dsQuery = ServiceBusiness.ExecuteProcQuery(_QueryType, _ProcName, _dtPara, dsQuery);

				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref dsQuery);
				if(resultInfo == null)
				{					
					throw new Exception("조회중 예측하지 못한 오류가 발생했습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}

			// Starts at -1 so the first increment points at table 0.
			iIndex = -1;
			foreach(Control _control in Controls)
			{
				iIndex ++;

				// With three controls and two result tables, the third control is skipped instead
				// of throwing.
				if(dsQuery.Tables.Count <= iIndex) continue;

				if(_control.GetType() == typeof(PanelDev))
				{
					PanelDev tempPanel = _control as PanelDev;
					tempPanel.DataBinding(dsQuery.Tables[iIndex].Copy() , 0);
				}
				else if(_control.GetType() == typeof(DataGridViewDev))
				{
					DataGridViewDev tempGrid = _control as DataGridViewDev;
					GridDataBinding("Q", tempGrid, dsQuery.Tables[iIndex].Copy());
				}
				else
				{
					throw new Exception("바인딩 할수 없는 컨테이너 입니다");
				}
			}
			return true;
		}

		/// <summary>
		/// Panel: 서버에서 자동으로 화면에 바인딩 된 각 컨트롤 하위 편집 Control들에서 파라미터 값을 생성
		/// </summary>
		/// <param name="_QueryType"></param>
		/// <param name="_PanData"></param>
		/// <param name="_Controls"></param>
		/// <returns></returns>
		public bool ExecuteProcQuery(string _QueryType, PanelDev _PanData, params object [] _Controls)
		{
			// 프로시져명 체크
			if(string.IsNullOrEmpty(_PanData.SPQueryName)) throw new Exception("조회 SP가 지정되지 않았습니다.");	

			// 파라미터 정보 셋팅 Method1 - PanelDev에 지정
			DataTable dtPara = null;
			// Builds the parameter table from the given controls through MakeParametersInfomation.
			// When no control contributes a row, dtPara stays null and is passed as null. Only
			// Tables[0] of the result is bound, at panel row 0.
			Boolean blValidate = true;
			if(_QueryType == "I") blValidate = false;	// 조회 유형이 초기조회이면 필수값 체크를 하지 않음

			if(_Controls != null)
			{
				// Each element of _Controls must be a Control; any other object makes the foreach
				// cast throw an InvalidCastException.
				foreach(Control c in _Controls)
					if(! MakeParametersInfomation(c,ref dtPara, blValidate) ) return false;
			}

			// 쿼리 실행
			DataSet dsQuery = new DataSet();

			// 클라이언트 모드
			if(Browser != null)
			{
				// ToolDatabase, set only by ToolExecuteProcQuery, routes this call to the tool
				// variant on the same backend.
				DBResultInfo resultInfo = ToolDatabase ? Browser.ToolExecuteProcQuery(_QueryType, _PanData.SPQueryName, dtPara, ref dsQuery)
					: Browser.ExecuteProcQuery(_QueryType, _PanData.SPQueryName, dtPara, ref dsQuery);

				if(resultInfo == null)
					throw new Exception("조회중 예측하지 못한 오류가 발생하였습니다.");

				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;
				}
			
				// Binds from resultInfo.Data rather than from dsQuery, so the Browser result must
				// carry its tables there.
				_PanData.DataBinding(resultInfo.Data.Tables[0].Copy() , 0);

				// Initial loads ("I") stay quiet; every other query type reports the row count.
				if(_QueryType	!= "I")	Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료가 조회되었습니다.");
			}
			else if(ServiceBusiness != null)
			{
				dsQuery = ToolDatabase ? ServiceBusiness.ToolExecuteProcQuery(_QueryType, _PanData.SPQueryName, dtPara, dsQuery)
					: ServiceBusiness.ExecuteProcQuery(_QueryType, _PanData.SPQueryName, dtPara, dsQuery);
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref dsQuery);
				if(resultInfo == null)
					throw new Exception("조회중 예측하지 못한 오류가 발생하였습니다.");

				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}

				_PanData.DataBinding(resultInfo.Data.Tables[0].Copy() , 0);
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}

		/// <summary>
		/// 지정된 Grid의 Select프로시져를 이용하여 데이터를 로드
		/// </summary>
		/// <param name="_QueryType"></param>
		/// <param name="_Grid"></param>
		/// <param name="_Controls"></param>
		/// <returns></returns>
		public bool ExecuteProcQuery(string _QueryType,DataGridViewDev _Grid ,params object[] _Controls)
		{
			// 파라미터 정보 셋팅			
			DataTable dtPara = DBParameter.MakeDefaultTable();

			// Unlike the panel overload, dtPara starts as a default table, so it is never null.
			// The result is assigned straight to _Grid.DT rather than passed through
			// GridDataBinding, so the column MaxLength and nullability adjustments made there do
			// not happen on this path.
			Boolean blValidate = true;
			if(_QueryType	== "I") blValidate = false;	//초기조회

			if(_Controls != null)
			{
				foreach(Control c in _Controls)
					if(! MakeParametersInfomation(c,ref dtPara, blValidate) ) return false;
			}

			DataSet dsQuery = new DataSet();
			// Pre-assigned so that it is definitely assigned on every path that reaches the DT
			// assignment below.
			DBResultInfo resultInfo = new DBResultInfo();

			// 클라이언트 모드
			if(Browser != null)
			{
				// The procedure name is checked only after the parameters are built, so a
				// required-field exception from MakeParametersInfomation takes precedence.
				if(string.IsNullOrEmpty(_Grid.SPQueryName))
				{
					Browser.SetStatusMessage("조회 프로시져가 지정되지 않았습니다.");
					return false;
				}
				resultInfo = Browser.ExecuteProcQuery(_QueryType, _Grid.SPQueryName, dtPara, ref dsQuery);
				if(resultInfo == null)
					throw new Exception("조회중 예측하지 못한 오류가 발생하였습니다.");

				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}
				if(_QueryType	!= "I")	Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료가 조회되었습니다.");
			}
			else if(ServiceBusiness != null)
			{
				if(string.IsNullOrEmpty(_Grid.SPQueryName))
				{
					throw new Exception("조회 프로시져가 지정되지 않았습니다.");
				}

				dsQuery = ServiceBusiness.ExecuteProcQuery(_QueryType, _Grid.SPQueryName, dtPara, dsQuery);

				// Error 검출
				resultInfo =  DBResultInfo.GetDBResultInfo(ref dsQuery);
				if(resultInfo ==null)
					throw new Exception("조회중 예측하지 못한 오류가 발생하였습니다.");
	
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다."+resultInfo.ErrorMsg);	
				}
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}

			// Takes a copy of the first result table. Both dsQuery and the parameter table are
			// disposed afterwards and must not be used by the caller after this call.
			_Grid.DT = resultInfo.Data.Tables[0].Copy();

			dsQuery.Dispose();
			dtPara.Dispose();
			return true;
		}
		# endregion

		/// <summary>
		/// The panel query run against the tool database.
		/// </summary>
		public bool ToolExecuteProcQuery(string _QueryType, PanelDev _PanData, params object [] _Controls)
		{
			// The finally block clears the flag even when the query throws, so later ordinary
			// panel queries do not reach the tool database.
			ToolDatabase = true;
			try { return ExecuteProcQuery(_QueryType, _PanData, _Controls); }
			finally { ToolDatabase = false; }
		}
		# region ExecuteProcSave
		/// <summary>
		/// The panel save run against the tool database.
		/// </summary>
		public bool ToolExecuteProcSave(string _SaveType, DataTable _dtPara, PanelDev PanData)
		{
			// Same pattern as ToolExecuteProcQuery: the flag is reset in finally, so only this one
			// panel save uses the tool variant.
			ToolDatabase = true;
			try { return ExecuteProcSave(_SaveType, _dtPara, PanData); }
			finally { ToolDatabase = false; }
		}
		// Grid Save 시
		public bool ExecuteProcSave(string _SaveType, DataTable _dtPara , DataGridViewDev _Grid )
		{
			// A null grid counts as success. After that the order is fixed: Commit, then
			// ValidationCheck, then the ModifiedRow test. No changes returns true under Browser
			// but throws under ServiceBusiness.
			if(_Grid == null) return true;
			if(_Grid.DT == null) throw new Exception("그리드에 바인딩된 데이터 테이블이 없습니다.");

			// 클라이언트 모드
			if(Browser != null)
			{
				if(string.IsNullOrEmpty(_Grid.SPSaveName))
				{
					Browser.SetStatusMessage("저장 프로시져가 지정되지 않았습니다.");
					return false;
				}

				_Grid.Commit();
				if(!_Grid.ValidationCheck())
				{
					Browser.ShowErrorWindow("입력하신 자료에 오류가 있습니다.");			
					return false;
				}
			
				if(_Grid.ModifiedRow == 0)
				{
					Browser.SetStatusMessage("변경된 자료가 없습니다.");
					return true;
				}
			
				// Adds the session's UserID to the parameter table. Because it is passed by ref,
				// the caller's table may be replaced.
				DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

				DataSet tempDS = new DataSet();
				// Sends a copy of the whole grid table. DataTable.Copy keeps each row's RowState,
				// so the procedure can tell added, modified and deleted rows apart.
				tempDS.Tables.Add(_Grid.DT.Copy());

				DBResultInfo resultInfo = Browser.ExecuteProcSave(_SaveType, _Grid.SPSaveName  , _dtPara, ref tempDS);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("저장중 오류가 발생 했습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("저장중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}				

				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료를 저장하였습니다.");
				// Rebinds the grid to the table the backend returned, so values produced by the
				// procedure appear in the grid.
				_Grid.DT = tempDS.Tables[0].Copy();
				tempDS.Dispose();
			}
			else if(ServiceBusiness != null)
			{
				if(string.IsNullOrEmpty(_Grid.SPSaveName))
				{
					throw new Exception("저장 프로시져가 지정되지 않았습니다.");
				}

				_Grid.Commit();
				if(!_Grid.ValidationCheck())
				{
					throw new Exception("입력하신 자료에 오류가 있습니다.");			
				}

				if(_Grid.ModifiedRow == 0)
				{
					throw new Exception("변경된 자료가 없습니다.");
				}

				DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

				DataSet tempDS = new DataSet();
				tempDS.Tables.Add(_Grid.DT.Copy());

				tempDS = ServiceBusiness.ExecuteProcSave(_SaveType, _Grid.SPSaveName, _dtPara, tempDS);

				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref tempDS);

				if(resultInfo == null)
				{					
					throw new Exception("조회중 예상치 못한 오류가 발생되었습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다."+resultInfo.ErrorMsg);	
				}
				_Grid.DT= tempDS.Tables[0].Copy();
				tempDS.Dispose();
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}
		// DataTable Save 시
		public bool ExecuteProcSave(string _SaveType, string _SPName, DataTable _dtPara , DataTable dtData )
		{
			// GetChanges returns a new table holding only the added, modified and deleted rows, or
			// null when there are none, which counts as success. Because a separate table is sent,
			// dtData is not modified by this method.
			DataTable dt = dtData.GetChanges();
			if(dt == null) return true;		//변경사항이 없을 경우 Return

			DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

			DataSet tempDS = new DataSet();
			tempDS.Tables.Add(dt);
			if(Browser != null)
			{
				DBResultInfo resultInfo = Browser.ExecuteProcSave(_SaveType, _SPName, _dtPara, ref tempDS);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}

				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료를 저장하였습니다.");
				tempDS.Dispose();
			}
			else if(ServiceBusiness != null)
			{
				tempDS = ServiceBusiness.ExecuteProcSave(_SaveType, _SPName, _dtPara, tempDS);
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref tempDS);
				if(resultInfo == null)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다."+resultInfo.ErrorMsg);	
				}
				tempDS.Dispose();
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}
		
		public bool ExecuteProcSave(string _SaveType, DataTable _dtPara, PanelDev PanData)
		{
			// The order of these steps matters. DataUnBinding must succeed before DataSource is
			// read. Nothing is sent unless DataState is Changed. An SPSaveName equal to "" throws
			// only after that state check.
			if(PanData.DataSource == null	) return true;

			if(!PanData.DataUnBinding()) return false;

			DataTable dtData = PanData.DataSource.Copy();
			
			if(PanData.DataState != DataState.Changed) return true;

			if(PanData.SPSaveName == "") throw new Exception("저장 SP가 지정되지 않았습니다.");

			DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

			DataSet tempDS = new DataSet();
			tempDS.Tables.Add(dtData);
			if(Browser != null)
			{
				DBResultInfo resultInfo = ToolDatabase ? Browser.ToolExecuteProcSave(_SaveType, PanData.SPSaveName, _dtPara, ref tempDS)
					: Browser.ExecuteProcSave(_SaveType, PanData.SPSaveName, _dtPara, ref tempDS);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("저장중 오류가 발생 했습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("저장중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}

				// Rebinds the returned table at the panel's current RowIndex, so the same record
				// stays shown after the save.
				PanData.DataBinding(tempDS.Tables[0].Copy() , PanData.RowIndex);

				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료를 저장하였습니다.");
			}
			else if(ServiceBusiness != null)
			{
				tempDS = ToolDatabase ? ServiceBusiness.ToolExecuteProcSave(_SaveType, PanData.SPSaveName, _dtPara, tempDS)
					: ServiceBusiness.ExecuteProcSave(_SaveType, PanData.SPSaveName, _dtPara, tempDS);
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref tempDS);
				if(resultInfo == null)
				{
					throw new Exception("저장중 오류가 발생 했습니다.");
				}

				if(!resultInfo.OK)
				{					
					throw new Exception("저장중 오류가 발생 했습니다."+resultInfo.ErrorMsg);
				}
				PanData.DataBinding(tempDS.Tables[0].Copy() , PanData.RowIndex);
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}

		// Schema 조회 형태의 PanelDev 및 Grid Save 저장 함수
		
		# region ExecuteProcSaveAuto
		public bool ExecuteSaveAuto(CommandType _CmdType, DataGridViewDev _Grid)
		{
			// Saves through the grid's schema-query procedure name together with _CmdType, not
			// through SPSaveName. Commit runs before either branch. The checks then run as
			// validation, then changed rows, then procedure name.
			if(_Grid == null) return true;
			if(_Grid.DT == null) throw new Exception("그리드에 바인딩된 데이터 테이블이 없습니다.");

			_Grid.Commit();

			// 클라이언트 모드
			if(Browser != null)
			{
				if(!_Grid.ValidationCheck())
				{
					Browser.ShowErrorWindow("입력하신 자료에 오류가 있습니다.\n느낌표로 표시된 셀을 확인하세요");			
					return false;
				}
				if(_Grid.ModifiedRow == 0)
				{
					Browser.SetStatusMessage("변경된 자료가 없습니다.");
					return true;
				}

				if(string.IsNullOrEmpty(_Grid.SPQueryName))
				{
					Browser.SetStatusMessage("스키마 조회 프로시져가 지정되지 않았습니다.");
					return false;
				}

				DataSet tempDS = new DataSet();
				tempDS.Tables.Add(_Grid.DT.Copy());

				// The whole grid table, with its row states, is sent, and the result comes back
				// through the ref DataSet.
				DBResultInfo resultInfo = Browser.ExecuteSaveAuto(_CmdType, _Grid.SPQueryName, ref tempDS);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("조회중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}
				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료를 저장하였습니다.");
				_Grid.DT= tempDS.Tables[0].Copy();
				tempDS.Dispose();
			}
			else if(ServiceBusiness != null)
			{
				if(!_Grid.ValidationCheck())
				{
					throw new Exception("입력하신 자료에 오류가 있습니다.\n느낌표로 표시된 셀을 확인하세요");			
				}

				if(_Grid.ModifiedRow == 0)
				{
					throw new Exception("변경된 자료가 없습니다.");
				}

				if(string.IsNullOrEmpty(_Grid.SPQueryName))
				{
					throw new Exception("스키마 조회 프로시져가 지정되지 않았습니다.");
				}

				DataSet tempDS = new DataSet();
				tempDS.Tables.Add(_Grid.DT.Copy());

				tempDS = ServiceBusiness.ExecuteSaveAuto(_CmdType, _Grid.SPQueryName, tempDS);
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref tempDS);

				if(resultInfo == null)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("조회중 오류가 발생 했습니다.");	
				}
				_Grid.DT= tempDS.Tables[0].Copy();
				tempDS.Dispose();
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}

		public bool ExecuteSaveAuto(CommandType _CmdType, PanelDev _Panel)
		{
			// Both backend branches fall through to the shared rebinding at the end, which binds
			// the returned table at the panel's current RowIndex.
			if(_Panel.DataSource == null) return true;
			if(!_Panel.DataUnBinding()) return false;
			if(_Panel.DataState != DataState.Changed) return true;

			if(string.IsNullOrEmpty(_Panel.SPQueryName)) throw new Exception("스키마 조회 프로시져가 지정되지 않았습니다.");

			DataSet tempDS = new DataSet();
			tempDS.Tables.Add(_Panel.DataSource.Copy());
			if(Browser != null)
			{
				DBResultInfo resultInfo = Browser.ExecuteSaveAuto(_CmdType, _Panel.SPQueryName, ref tempDS);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("저장중 오류가 발생 했습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("저장중 오류가 발생 했습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}

				Browser.SetStatusMessage(resultInfo.ResultRow.ToString() + "건의 자료를 저장하였습니다.");
			}
			else if(ServiceBusiness != null)
			{
				tempDS = ServiceBusiness.ExecuteSaveAuto(_CmdType, _Panel.SPQueryName, tempDS);
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref tempDS);

				if(resultInfo == null)
				{
					throw new Exception("저장중 오류가 발생 했습니다.");
				}

				if(!resultInfo.OK)
				{					
					throw new Exception("저장중 오류가 발생 했습니다.");	
				}
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}

			_Panel.DataBinding(tempDS.Tables[0].Copy() , _Panel.RowIndex);
			tempDS.Dispose();

			return true;
		}

		# endregion
		# endregion

		# region ExecuteProcWorkProcess
		// Grid Work Process 시
		public bool ExecuteProcWork(string _SaveType, string _ProcName, DataTable _dtPara, DataGridViewDev _Grid )
		{			
			// Runs a procedure over every row of the grid. Unlike a save, it refuses to run while
			// the grid has unsaved edits, so it only ever processes committed data.
			if(_Grid.DT == null) throw new Exception("그리드에 바인딩된 데이터 테이블이 없습니다.");

			_Grid.Commit();

			// 클라이언트 모드
			if(Browser != null)
			{
				if(!_Grid.ValidationCheck())
				{
					Browser.ShowErrorWindow("입력하신 자료에 오류가 있습니다.");			
					return false;
				}

				if(_Grid.ModifiedRow > 0)
				{
					Browser.SetStatusMessage("변경된 자료가 있습니다.");
					return false;
				}

				// The grid's own table, not a copy, is sent. DataSet.Tables.Add throws if that
				// table already belongs to another DataSet.
				DataTable dtWork = _Grid.DT;

				// DataRow.SetModified only accepts rows in the Unchanged state, so the table must
				// hold no pending additions or deletions. Marking every row makes the whole table
				// go to the procedure as updates.
				foreach(DataRow row in dtWork.Rows) row.SetModified();

				DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

				DataSet dsWorkData = new DataSet();
				dsWorkData.Tables.Add(dtWork);

				DBResultInfo resultInfo = Browser.ExecuteProcSave(_SaveType, _ProcName, _dtPara, ref dsWorkData);

				if(resultInfo == null)
				{
					Browser.SetStatusMessage("WorkProcess 실행 중 오류가 발생하였습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("WorkProcess 실행 중 오류가 발생하였습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}
				Browser.SetStatusMessage("WorkProcess로 " + resultInfo.ResultRow.ToString() + "건의 데이터가 업데이트 되었습니다.");

				// Rebinds the grid to the processed rows through GridDataBinding.
				GridDataBinding("Q", _Grid, dsWorkData.Tables[0].Copy());
			}
			else if(ServiceBusiness != null)
			{
				if(!_Grid.ValidationCheck())
				{
					throw new Exception("입력하신 자료에 오류가 있습니다.");			
				}

				if(_Grid.ModifiedRow > 0)
				{
					throw new Exception("변경된 자료가 있습니다.");
				}

				DataTable dtWork = _Grid.DT;

				foreach(DataRow row in dtWork.Rows) row.SetModified();

				DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

				DataSet dsWorkData = new DataSet();
				dsWorkData.Tables.Add(dtWork);

				dsWorkData = ServiceBusiness.ExecuteProcSave(_SaveType, _ProcName, _dtPara, dsWorkData);
				DBResultInfo resultInfo = DBResultInfo.GetDBResultInfo(ref dsWorkData);

				if(resultInfo == null)
				{					
					throw new Exception("WorkProcess 실행 중 오류가 발생하였습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("WorkProcess 실행 중 오류가 발생하였습니다.");	
				}
				GridDataBinding("Q", _Grid, dsWorkData.Tables[0].Copy());
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}
		// PanelDev Work Process 시
		public bool ExecuteProcWork(string ProcType, string ProcName, DataTable _dtPara, PanelDev PanData)
		{
			// Mirrors the grid version for a panel. It returns true without running anything when
			// the panel's DataState is Changed. Its own DataSource table, not a copy, goes into
			// the set and is marked modified row by row.
			if(PanData.DataSource == null	) return true;

			if(!PanData.DataUnBinding()) return false;

			DataTable dtData = PanData.DataSource;

			if(PanData.DataState == DataState.Changed ) return true;

			foreach(DataRow row in dtData.Rows) row.SetModified();

			DBParameter.AddUserInfo(ref _dtPara, this.GetSessionInfo("UserID"));

			DataSet tempDS = new DataSet();
			tempDS.Tables.Add(dtData);
			if(Browser != null)
			{
				DBResultInfo resultInfo = Browser.ExecuteProcSave(ProcType, ProcName, _dtPara, ref tempDS);
				if(resultInfo == null)
				{
					Browser.SetStatusMessage("WorkProcess 실행 중 오류가 발생하였습니다.");
					return false;
				}
				if(!resultInfo.OK)
				{
					Browser.SetStatusMessage("WorkProcess 실행 중 오류가 발생하였습니다.");
					Browser.ShowErrorWindow(resultInfo);
					return false;			
				}

				// Binds the returned table directly, without a copy, at the panel's current
				// RowIndex.
				PanData.DataBinding(tempDS.Tables[0] , PanData.RowIndex);

				Browser.SetStatusMessage("WorkProcess로 " + resultInfo.ResultRow.ToString() + "건의 데이터가 업데이트 되었습니다.");
			}
			else if(ServiceBusiness != null)
			{
				tempDS = ServiceBusiness.ExecuteProcSave(ProcType, ProcName, _dtPara, tempDS);
				DBResultInfo resultInfo  = DBResultInfo.GetDBResultInfo(ref tempDS);

				if(resultInfo == null)
				{					
					throw new Exception("WorkProcess 실행 중 오류가 발생하였습니다.");	
				}
				if(!resultInfo.OK)
				{					
					throw new Exception("WorkProcess 실행 중 오류가 발생하였습니다."+resultInfo.ErrorMsg);	
				}

				PanData.DataBinding(tempDS.Tables[0] , PanData.RowIndex);
			}
			else
			{
				throw new Exception("서비스에 연결되지 않았습니다.");
			}
			return true;
		}

		# endregion
		# endregion

		# region BindingControls
		// ExecuteProc 실행 , Out Parameter 를 확인하기 위해서 구성
		// ExecuteProcQuery, 
		public bool MakeParametersInfomation(System.Windows.Forms.Control Con , 
											 ref DataTable _dtPara, 
											 bool _blValidate )
		{
			// Recursively adds one parameter row per bound editor under Con. LabelDev controls are
			// skipped. Controls that are not IDevControl are treated as containers and searched.
			// Editors with an empty BindingField are ignored. Every path returns true, so problems
			// surface only as the required-field exception.
			if(Con==null) return true;
			if(Con.GetType()==typeof(LabelDev)) return true;
	
			IDevControl component = Con as IDevControl;

			if(component == null)
			{
				// Only non-IDevControl containers are searched; an IDevControl's own children are
				// never visited.
				if(Con.Controls == null) return true;
				
				foreach(Control control in Con.Controls)
					if(!MakeParametersInfomation(control , ref _dtPara, _blValidate)) return true;

				return true;				
			}
			else
			{
				if(component.BindingField=="") return true;

				if(_blValidate)
				{
					// 필수입력 항목 검증
					if(!component.AllowEmpty && SF.IsNullOrEmpty(component.EditValue))
					{
						throw new Exception(component.BindingField + " 항목은 필수입력 항목입니다.");
					}
				}
				
				// 파라미터 생성
				if(_dtPara == null) _dtPara = DBParameter.MakeDefaultTable();
				// Creates the default layout when the table is null or has no columns, so callers
				// may pass either.
				if(_dtPara.Columns.Count==0) _dtPara = DBParameter.MakeDefaultTable();

				DataRow newRow =  _dtPara.NewRow();
				// The row layout is: name, "@" + name, type, MaxLength, value. For example, a
				// NumericBoxDev bound to QTY with value 5 gives {QTY, @QTY, double, MaxLength, 5};
				// any other control type is typed as string.
				if(Con.GetType()==typeof(NumericBoxDev))
					newRow.ItemArray	=	new object[]{component.BindingField ,
						"@" + component.BindingField,
						typeof(double),
						component.MaxLength,
						component.EditValue};
				else 
					newRow.ItemArray	=	new object[]{component.BindingField ,
						"@" + component.BindingField,
						typeof(string),
						component.MaxLength,
						component.EditValue};

				_dtPara.Rows.Add(newRow);
				return true;
			}
		}

		// 컨트롤의 바인딩 필드와 값으로 WHERE 조건절을 생성한다.
		public void MakeWhere(System.Windows.Forms.Control Con , ref string strWhere)
		{
			// Appends one equality condition per bound editor under Con. The first condition opens
			// with WHERE, and every later one is joined with AND whenever "WHERE" already appears
			// anywhere in the text, in any case. Unlike MakeParametersInfomation, the
			// required-field check here always runs.
			if(Con==null) return;
			if(Con.GetType()==typeof(LabelDev)) return;
			
			IDevControl component = Con as IDevControl;

			if(component == null)
			{
				if(Con.HasChildren)
				{
					foreach(Control control in Con.Controls)
						MakeWhere(control , ref strWhere);
				}
			}
			else
			{
				if(component.BindingField=="") return;

				// 필수입력 항목 검증
				if(!component.AllowEmpty && (component.EditValue==null || component.EditValue.ToString()==""))
					throw new Exception(component.BindingField + " 항목은 필수입력 항목입니다.");

				// Single quotes in the value are doubled. For example, a CODE value of O'K on
				// "SELECT * FROM T" gives "SELECT * FROM T WHERE CODE = 'O''K'", and a null value
				// gives CODE = ''.
				string strValue = component.EditValue?.ToString()?.Replace("'", "''");

				if(strWhere.ToUpper().IndexOf("WHERE") > -1)
				{
					// AND 문 생성
					strWhere = strWhere + " AND " + component.BindingField +" = '" + strValue +"'";
				}
				else
				{
					// WHERE 구문 생성
					strWhere = strWhere + " WHERE " + component.BindingField +" = '" + strValue +"'";
				}
			}
		}
		#endregion

		# region DataTable <-> Grid
		
		// Query 후 데이터 바인딩
		public bool GridDataBinding(string QueryType, DataGridViewDev Grid , DataTable dt)
		{
			// Detaches the grid before changing the table. It then clears the primary key and
			// makes every column nullable and writable, so the grid can edit rows freely. If any
			// step throws, the error is shown and false is returned under Browser; otherwise the
			// exception is rethrown.
			try
			{
				// 새로운 Static Data 바인딩
				Grid.DT = null;
			
				// 데이터 테이블 속성 변경 
				dt.BeginLoadData();

				dt.PrimaryKey = null;	// PrimaryKey Clear
				foreach(DataColumn column in dt.Columns)
				{
					column.AllowDBNull	= true;
					column.ReadOnly		= false;
				}

				// Grid의 Column에 대하여 MaxLength 설정
				foreach(DataGridViewColumn column in Grid.Columns)
				{
					IDevColumn _Column = column as IDevColumn;
					if(_Column == null) continue;

					int iIndex = dt.Columns.IndexOf(_Column.BindingField);
					if(iIndex == -1) continue;

					// Only positive lengths are copied. A table column with MaxLength 20 sets the
					// matching dev column to 20, while -1 leaves the column's own setting
					// untouched. Columns are matched by BindingField, not by header text.
					if(dt.Columns[iIndex].MaxLength > 0) _Column.MaxLength = dt.Columns[iIndex].MaxLength;

				}

				Grid.DT = dt;

				// FirstDisplayRow Setting
				Grid.CurrentCell = Grid.FirstDisplayedCell;
			}
			catch(Exception ex)
			{
				if(Browser != null)
				{
					this.Browser.ShowErrorWindow(ex);
				}
				else throw;
				return false;
			}
			return true;
		}
		# endregion

		# region Grid Add, Delete

		// Grid Control 이벤트 처리 함수
		public void GridRowAdd()
		{
			if(ActiveGrid == null) return;
			// Has no effect until an Edit-mode grid has received focus and become ActiveGrid.
			GridRowAdd(ActiveGrid);
		}

		public void GridRowAdd(DataGridViewDev Grid)
		{
			if(Grid == null)	return;
			if(Grid.DT == null) return;

			if(Grid.RowCount >= 0)
			{
				// AddNew on the default view followed by EndEdit commits the new row to DT in the
				// Added state, so a later save sends it as a new row.
				DataRowView newRow = Grid.DT.DefaultView.AddNew();
				newRow.EndEdit();
			}
			else
			{
				Grid.DT.Rows.Add(Grid.DT.NewRow());
			}

			Grid.Refresh();
			Grid.Update();

			// Moves the focus to the last row at the first visible scrolling column, but only when
			// there are rows and at least one column is fully displayed.
			if(Grid.RowCount > 0 && Grid.DisplayedColumnCount(true) > 0)
				Grid.CurrentCell = Grid[Grid.FirstDisplayedScrollingColumnIndex, Grid.Rows.Count-1];
		}

		public void GridRowDelete()
		{
			GridRowDelete(ActiveGrid);
		}

		/// <summary>
		/// Commits a pending edit and asks for confirmation, then deletes the current row and
		/// places the focus on a neighbouring row. For example, with five rows, deleting index 4
		/// moves the focus to index 3, while deleting index 2 keeps the focus at index 2.
		/// </summary>
		public void GridRowDelete(DataGridViewDev Grid)
		{
			if(Grid == null)	return;
			if(Grid.Rows.Count==0)	return;
			if(Grid.CurrentRow == null || Grid.CurrentCell ==null) return;
			if(Grid.IsCurrentRowDirty) Grid.EndEdit();

			if(!DeleteConfirm()) return;

			int iIndex	= Grid.CurrentRow.Index;
			int iUpdate = iIndex;

			// When the only row (index 0) is deleted, iUpdate becomes -1 and no cell is selected
			// afterwards.
			if(iIndex	== (Grid.RowCount-1)) iUpdate --;
			// The current cell is cleared before the bound row is deleted, so the grid is not left
			// pointing at the removed row.
			Grid.CurrentCell = null;
			(Grid.Rows[iIndex].DataBoundItem as DataRowView).Delete();
			if(iUpdate	!= -1) Grid.CurrentCell = Grid[Grid.FirstDisplayedScrollingColumnIndex, iUpdate];

			// 2007-06-09 Grid.Updata() : 강제 Data Update 수행 명령임
			//	DataBinding이 변경되지 않았으므로 Updata 되지 않은 Data를 
			//	강제로 Updata 하도록 요구 하는 Update 명령 실행
			Grid.DT	= Grid.DT;	

			Grid.Update();
			Grid.Refresh();
		}

		/// <summary>
		/// Checks the range and then deletes Count bound rows, always at index GridRowIndex. For
		/// example, GridRowIndex 2 and Count 3 need at least five rows, otherwise an
		/// IndexOutOfRangeException is thrown before anything is deleted.
		/// </summary>
		public void GridRowDelete(DataGridViewDev Grid , int GridRowIndex, int Count)
		{
			if(Grid == null)					return;
			if(Grid.Rows.Count==0)				return;
			if(Grid.CurrentRow == null ||
				Grid.CurrentCell ==null)		return;
			if(Grid.IsCurrentRowDirty)			Grid.EndEdit();

			// 지정된 위치부터 System.IndexOutOf
			if(Grid.Rows.Count < GridRowIndex+1)
				throw new System.IndexOutOfRangeException("배열의 범위를 벗어났습니다. : " + GridRowIndex.ToString());	

			// 지정된 영역 밖의 지우기

			if(Grid.Rows.Count < GridRowIndex + Count)
				throw new System.IndexOutOfRangeException(GridRowIndex.ToString() +"번째 줄부터 " + Count.ToString()+ "줄이 존재하지 않습니다.");	

			// Unlike the single-row delete, this path shows no confirmation and does not move the
			// current cell.
			int iIndex = Count;
			while(iIndex > 0)
			{
				(Grid.Rows[GridRowIndex].DataBoundItem as DataRowView).Delete();
				iIndex--;
			}
		}
		// Grid Data를 Clear한다.
		public void GridDataClear( DataGridViewDev Grid )
		{
			// 데이터 테이블이 NULL이면 Exit.
			if(Grid.DT == null) return;

			// 데이터 테이블의 스키마만 유지, Grid 동적 바인딩
			DataTable dtNew = Grid.DT.Clone();
			// Setting DT to null first makes the following assignment a change, even if the grid
			// compares the old and new values.
			Grid.DT = null;
			Grid.DT = dtNew;
		}
		# endregion

		# region GridParent Container 찾기
		/// <summary>
		/// Sets the ref argument to the grid's parent as an IDevContainer, or to null when the
		/// parent does not implement it.
		/// </summary>
		private void GridParentContainer(DataGridViewDev Grid, ref IDevContainer iDevContainer)
		{
			// Grid의 부모 컨테이너 폼 Check
			iDevContainer = Grid.Parent as IDevContainer;
		}
		# endregion

		# region Grid ToolBar 이벤트 처리 함수
		public bool GridDataChanged(DataGridViewDev Grid)
		{
			// Commit runs before ModifiedRow is read, so edits still open in the grid are counted.
			Grid.Commit();	// 변경사항 커미팅

			if(Grid.ModifiedRow > 0) return true;
			else return false;
		}

		public void GridSetValue(String FieldName, object Value)
		{
		}

		#endregion

		# region PanelDev <-> DataTable
		public void PanelDataClear(PanelDev PanData)
		{
			// Forwards directly to the panel; the grid-side helpers below also clear the panel
			// first.
			PanData.DataClear();
		}
		public void PanelDataBinding(PanelDev PanData , DataTable dt , int RowIndex)
		{
			PanData.DataBinding(dt , RowIndex);
		}
		#endregion
		# region Panel <-> Grid 
		// PageMove 05/12/08
		public void GridDataToPanelBinding(DataGridViewDev Grid , PanelDev PanData)
		{
			// The panel is always cleared first, so it stays empty when the grid has no table. It
			// also stays empty if the current row has no bound item, because of the early return
			// below.
			PanData.DataClear();

			if(Grid.DT == null) return;

			// 073/06/06 OUT 파라미터 설정 기능 추가 인해서 기존 버그 드러남
			// - 데이터 구조 변경은 구조가 변경되지 않은 새로운 테이블 생성 후 
			//   행과 열 Att 변경(Added) 속성 첨부 해서 진행 하여야 함.
			DataTable dtNew	= Grid.DT.Clone();
			// Builds a one-row table with the grid's schema to act as the panel's own copy of the
			// current record.
			dtNew.BeginLoadData();
			DataRow   newRow = dtNew.NewRow();
			dtNew.Rows.Add(newRow);

			// When the grid has no rows, the blank new row is bound in the Added state, because
			// AcceptChanges is never reached.
			if(Grid.RowCount > 0 )
			{
				// 컨트롤 바인딩 일단 자동으로~					
				Boolean	bRowAdded = false;
				if(Grid.CurrentRow == null)
				{
					// With no current row, the panel falls back to the first row of the grid's
					// table.
					if(Grid.DT.Rows.Count > 0)
						newRow.ItemArray	= Grid.DT.Rows[0].ItemArray;
				}
				else
				{
					object objCurrentRow = Grid.CurrentRow.DataBoundItem;
					if(objCurrentRow == null) return;
					if(objCurrentRow.GetType() == typeof(DataRowView))
					{
						newRow.ItemArray	= (objCurrentRow as DataRowView).Row.ItemArray;
						if((objCurrentRow as DataRowView).Row.RowState == DataRowState.Added) bRowAdded = true;
					}
					else if(objCurrentRow.GetType() == typeof(DataRow))
					{
						newRow.ItemArray	= (objCurrentRow as DataRow).ItemArray;
						if((objCurrentRow as DataRow).RowState == DataRowState.Added) bRowAdded = true;
					}
				}
				// AcceptChanges makes the copied row Unchanged. SetAdded then restores Added when
				// the source row in the grid was new, so the panel copy carries the same state as
				// the grid row.
				dtNew.AcceptChanges();
				if(bRowAdded) newRow.SetAdded();
			}
			PanData.DataBinding(dtNew , 0 );
		}

		// PageMove 05/12/08
		public void PanelDataToGridBinding(PanelDev PanData , DataGridViewDev grdData)
		{
			// Writes the panel's record back into the grid's current row by column position. It
			// does nothing if unbinding fails, the panel is UnChanged, or the grid has no current
			// row.
			if(!PanData.DataUnBinding()			) return;
			if(PanData.DataState == DataState.UnChanged) return;
			if(grdData.CurrentRow == null			) return;
			
			object objSelect = grdData.CurrentRow.DataBoundItem;

			// The bound item may be a DataRowView or a DataRow; both are updated through
			// ItemArray, which requires the same column order as the panel table.
			if(objSelect.GetType() == typeof(DataRowView))
			{
				(objSelect as DataRowView).Row.ItemArray = PanData.DataSource.Rows[PanData.RowIndex].ItemArray;
			}
			else if(objSelect.GetType() == typeof(DataRow))
			{
				(objSelect as DataRow).ItemArray = PanData.DataSource.Rows[PanData.RowIndex].ItemArray;
			}
		}

		// Panel 내에 존재하는 Row를 지우는 Method
		public void PanelDataDelete(PanelDev PanData)
		{
			// An empty panel table returns quietly. After confirmation the row is removed from the
			// panel and saved at once with save type "S" and a fresh default parameter table; the
			// save result is not checked here.
			if(PanData == null) return;
			if(PanData.DataSource.Rows.Count == 0) return;

			if(!DeleteConfirm()) return;

			PanData.RowDelete();

			DataTable dtPara = DBParameter.MakeDefaultTable();

			// 데이터 디비에 저장
			this.ExecuteProcSave("S",dtPara, PanData);
		}
		# endregion

		# region ToolBar 관련 

		public bool PanelDataUnBinding(PanelDev PanData)
		{
			return PanData.DataUnBinding();
		}
		# endregion

		# region BindingControl 및 Grid 바인딩 
		// Panel Component 바인딩
		public void SetComponents(System.Windows.Forms.Control.ControlCollection cc)
		{
			// Loads component data once when neither ComponentData nor Browser is available. Exact
			// DataGridViewDev controls get grid setup, and their children are not visited. Other
			// containers are searched recursively. Only leaf IDevControl editors get colouring,
			// popups and combo or check binding.
			if(ComponentData == null && Browser == null)
			{
				base.ComponentInfoAndDataLoad();
			}

			foreach(Control c in cc)
			{
				if(c.GetType()==typeof(DataGridViewDev))
				{
					SetGridComponentBinding( c as DataGridViewDev );
				}
				else if(c.HasChildren)
				{
					SetComponents(c.Controls);
				}
				else 
				{
					IDevControl component = c as IDevControl;
					if(component == null) continue;

					// PeachPuff marks required editors; the grid code below uses OrangeRed text
					// for the same rule on columns.
					if(!component.AllowEmpty)
						c.BackColor = System.Drawing.Color.PeachPuff;

					if(component.BindingPopup != "") SetPopup(c);
				
					if( c.GetType()==typeof(ComboBoxDev) )
					{
						SetCombo(c as ComboBoxDev);
					}
					else if( c.GetType()==typeof(CheckBoxDev) )
					{
						SetCheck(c as CheckBoxDev);
					}
				}
			}
		}


		// Combo 컨트롤의 selectitems 바인딩
		public void SetCombo(ComboBoxDev ComboDev )
		{
			// The text is cleared before the empty-BindingComponent check, so even an unbound
			// combo starts blank.
			ComboDev.Text="";

			if(ComboDev.BindingComponent == "") return;

			string strFilter = (ComboDev.DataSource is DataTable) 
				? (ComboDev.DataSource as DataTable).DefaultView.RowFilter : "";

			DataTable dtTemp = GetBindingDataSource(ComboDev.BindingComponent, ComboDev.AddWhereQuery , false);

			if(dtTemp == null)
			{
				return;
			}

			dtTemp.BeginLoadData();
			// Source data is fetched with forceUpdate false and assigned through
			// DataSourceBinding. A null source leaves the combo as it was.
			ComboDev.DataSourceBinding = dtTemp;
		}

		// 필터를 유지한 채 Combottom Re-Binding
		// 컨트롤 명 : ComboBoxDev
		public void ResetCombo(ComboBoxDev ComboDev)
		{
			if(ComboDev.BindingComponent == "")
				return;

			// The selected value and the current row filter are captured before rebinding and
			// restored afterwards. For example, the filter GRP = 'A' and the value A01 survive the
			// new source table.
			object objSelectedValue = ComboDev.EditValue;
			string strFilter = "";
			if(ComboDev.DataSource is DataTable)
			{
				strFilter = (ComboDev.DataSource as DataTable).DefaultView.RowFilter;
			}

			DataTable dtTemp = GetBindingDataSource(ComboDev.BindingComponent, ComboDev.AddWhereQuery , true);

			if(dtTemp == null)
			{
				return;
			}

			dtTemp.BeginLoadData();
			dtTemp.DefaultView.RowFilter = strFilter;
			ComboDev.DataSourceBinding = dtTemp;
			ComboDev.EditValue = objSelectedValue;
		}

		//CheckBoxDev Setting
		public void SetCheck(CheckBoxDev CheckDev)
		{
			// The box is unchecked before the BindingComponent check, so unbound boxes also start
			// cleared.
			CheckDev.Checked = false;
			DataTable dtTemp = null;

			if(CheckDev.BindingComponent == "") return;

			dtTemp = GetBindingDataSource(CheckDev.BindingComponent, CheckDev.AddWhereQuery  , false);
			if(dtTemp == null)
			{
				return;
			}
			dtTemp.BeginLoadData();
			CheckDev.DataSourceBinding = dtTemp;
		}
		//	Popup 관련 메소드
		public void SetPopup(System.Windows.Forms.Control control)
		{
			// Each call adds another DoubleClick handler, so calling it twice on a control opens
			// the popup twice.
			control.Cursor = System.Windows.Forms.Cursors.UpArrow;

			control.DoubleClick += new System.EventHandler(CallPopupForControl);
		}

		public void CallPopupForControl(object sender, System.EventArgs e)
		{
			// Collects every IDevControl in the sender's parent, the sender included, that shares
			// its BindingPopup, and hands them to Browser.PopupOpen. The sender must implement
			// IDevControl, or the cast throws.
			if(sender==null) return;

			ArrayList al = new ArrayList();
			Control control = sender as Control;

			IDevControl component = (IDevControl)sender;
			// 동일한 Popup Component를 갖는 List 생성
			foreach(Control c in control.Parent.Controls)
			{
				IDevControl item = c as IDevControl;
				if(item == null) continue;

				if(component.BindingPopup == item.BindingPopup)
					al.Add(item);
			}
			
			// 클라이언트는 서버의 PopupList 로 이동
			Browser.PopupOpen(component.BindingPopup, OpenType.Popup, al, null);
		}
		// 2007-06-09 V2.0 - Popup Framework 변경 사항
		// FormType
		// OpenType
		// param[]
		public void CallPopupForUser(FormType eFormType, OpenType eOpenType, string FormName, ArrayList alControls, object[] param)
		{
			// FormType.Form opens a form and ignores alControls. FormType.Popup opens a popup and
			// passes the controls on. Any other value does nothing.
			if(Name==null) return;

			// 현재 화면 팝업 실행		
			switch(eFormType)
			{
				case FormType.Form:
					Browser.FormOpen(true, "", FormName,eOpenType,param);
					break;
				case FormType.Popup:
					Browser.PopupOpen(FormName, eOpenType, alControls, param);
					break;
			}

			return;
		}

		// 2007-06-09 V2.0 - BindingDataSouceField 로 컨트롤의 소스를 가져온다
		// 2007-07-21 Master, Child 관계 갖는 컨트롤 처리 오작동 
		//	Combo Box의 DataSource 초기화 문제 Indexer를 이용한 변수로 처리
		public DataTable GetBindingDataSource(string Name , string AddWhereQuery, Boolean forceUpdate= false)
		{
			// Uses Browser's lookup when it is available and the base form's lookup otherwise;
			// Name and AddWhereQuery are passed through unchanged.
			if(Browser != null)
			{
				return Browser.GetBindingDataSource(Name , AddWhereQuery);
			}
			else
			{
				return base.GetBindingDataSource(Name , AddWhereQuery);
			}
		}		
		// Grid 바인딩에 대한 작업들의 정의
		// 1. 그리드 Containder 컨트롤
		// 2. 그리드 컨트롤
		// 3. 각 편집 컨트롤와 테이블
		// 4. DataTable <-> 컴포넌트간의 바인딩
		public void SetGridComponentBinding(DataGridViewDev Grid)
		{			
			// 1. Grid 모양 설정 처리
			Grid.BackgroundColor					= System.Drawing.Color.White;
			// Headers are centred and alternate rows are shaded Gainsboro for every grid, whatever
			// its DataMode.
			Grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			Grid.AlternatingRowsDefaultCellStyle.BackColor	= Color.Gainsboro;

			// 2. 클라이언트 모드
			if(Grid.DataMode == DataMode.Edit)
			{
				// 더블 클릭 이벤트 정의
				Grid.CellDoubleClick	+= new DataGridViewCellEventHandler(CallPopupForGrid);

				// 데이터 셀 변경 이벤트 정의
				Grid.CellValueChanged	+= new DataGridViewCellEventHandler(GridCellValueChanged);

				// 현재 활성화 Grid 정의
				Grid.Enter += new EventHandler(SetActiveGrid);
			}

			// 3. Grid Column 정보 및 옵션 정보 Setting
			// 3.1 Client 모드
			// 3.2 Gird Query 프로시져에 대한 파라미터 정의 처리 속성
			ExecuteProcQuery("I", Grid);
		
			// 3.3 초기 각 Column 편집 창 컨트롤의 기본 속성 부여
			foreach(DataGridViewColumn column in Grid.Columns)
			{
				IDevColumn devColumn = column as IDevColumn;
				if(devColumn == null) continue;

				// Binds each dev column to its BindingField, so the grid's columns line up with
				// the table columns returned by the query.
				column.DataPropertyName = devColumn.BindingField;
				devColumn.ToolTipText	= devColumn.HeaderText;

				// 회색계열
				if(!devColumn.AllowEmpty)
					devColumn.DefaultCellStyle.ForeColor = Color.OrangeRed;
				else
					devColumn.DefaultCellStyle.ForeColor = Color.DimGray;

				// 팝업 및 필수값 기본 배경색 설정 
				if(!SF.IsNullOrEmpty(devColumn.BindingPopup))
				{
					// A popup column is shaded SkyBlue, while a required column gets OrangeRed
					// text; both can apply to the same column.
					devColumn.DefaultCellStyle.BackColor = Color.SkyBlue;
				}

				// Client 모드이면 정렬은 NotSortable 처리
				// Server 모드이면 Automatic으로 Sort 가능처리
				if(Grid.DataMode == DataMode.Edit)		devColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				else if(Grid.DataMode == DataMode.View)	devColumn.SortMode = DataGridViewColumnSortMode.Automatic;

				// Column 입력 컨트롤 변경 및 스타일 
				if(column.GetType() == typeof(DataGridViewDevMaskTextBoxColumn))
					devColumn.DefaultCellStyle.Format	=  (column as DataGridViewDevMaskTextBoxColumn).Mask;


				// Column 입력 값 및 기본 속성 팝업을 바인딩한다.
				if(column.GetType() == typeof(DataGridViewDevMaskDateBoxColumn))
					// 2006-09-04 Date 입력 모드의 경우 Format은 Culture에 의한 설정을 따라감 설정
					devColumn.DefaultCellStyle.Format = "d";

				// 2006-09-04 Combo Box Column Binding
				if(column.GetType() == typeof(DataGridViewDevComboBoxColumn))
					SetGridComboBox(column as DataGridViewDevComboBoxColumn);

				// Type checks are exact, so subclasses of the dev column types receive none of
				// these format or source bindings.
				if(column.GetType() == typeof(DataGridViewDevCheckBoxColumn))
					SetGridCheckBox(column as DataGridViewDevCheckBoxColumn);
			}
		}

		// Grid Combo 바인딩 - 3.0 부터 SetGridComponentBinding 에서 처리됨
		public void SetGridComboBox(DataGridViewDevComboBoxColumn _Column)
		{
			// A null AddWhereQuery is normalised to an empty string on the column itself before
			// the lookup.
			if(string.IsNullOrEmpty(_Column.BindingComponent)) return;

			if(_Column.AddWhereQuery == null) _Column.AddWhereQuery = "";

			DataTable dtTemp;
			dtTemp = GetBindingDataSource(_Column.BindingComponent,_Column.AddWhereQuery,false);
			if(dtTemp == null) return;

			_Column.DataSourceBinding = dtTemp;
		}

		// Grid CheckBox 바인딩 - 3.0 부터 SetGridComponentBinding 에서 처리됨
		public void SetGridCheckBox(DataGridViewDevCheckBoxColumn _Column)
		{
			if(string.IsNullOrEmpty(_Column.BindingComponent)) return;

			if(_Column.AddWhereQuery == null) _Column.AddWhereQuery = "";

			DataTable dtTemp;
			dtTemp = GetBindingDataSource(_Column.BindingComponent,_Column.AddWhereQuery,false);
			if(dtTemp == null) return;

			_Column.DataSourceBinding = dtTemp;
		}

		// Grid 하위 컨트롤 PopUp 호출
		// 2007-08-23 그리드 팝업 컬럼 바인딩 오류 수정
		//  - 2중 루프 호출 타입 문제 해결
		public void CallPopupForGrid(object sender, DataGridViewCellEventArgs e)
		{
			// 2007-06-02 HeaderCell 클릭 할때는 팝업창이 트리거 Block
			// 2007-06-02 Exit
			if(e.RowIndex == -1) return;

			// Reads ActiveGrid, not sender, so it depends on the Enter handler having set the grid
			// before the double click. Header clicks are ignored.
			IDevColumn devColumn = ActiveGrid.Columns[e.ColumnIndex] as IDevColumn;
			if(devColumn == null								   ) return;

			// Popup 컬럼이 아니라면 Exit
			if(SF.IsNullOrEmpty(devColumn.BindingPopup)) return;

			// 컬럼의 팝업 비교 정보
			ArrayList arrPopup = new ArrayList();
			IDevCell  cell = ActiveGrid[e.ColumnIndex,e.RowIndex] as IDevCell;

			// 동일한 Popup Component를 갖는 List 생성
			int Index = -1;
			// Index follows the enumeration order of the columns. For example, if CODE and NAME
			// both use popup P1, the two cells of the clicked row are passed to PopupOpen.
			foreach(DataGridViewColumn c in ActiveGrid.Columns)
			{
				Index ++;
				IDevColumn item = c as IDevColumn;
				if(item == null) continue;

				if(item.BindingPopup == cell.BindingPopup)
					arrPopup.Add(ActiveGrid[Index, e.RowIndex] as IDevCell);
			}
			
			// 클라이언트는 서버의 PopupList 로 이동
			Browser.PopupOpen(devColumn.BindingPopup, OpenType.Popup, arrPopup, null);
		}

		// Grid Cell 값이 변경되면 Dirty Cell로 변경표시, 1.2.2 add
		public void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// 헤더 Row 선택 시
			if(e.RowIndex == -1) return;

			// Marks the whole grid as Changed after any cell edit, but only in Edit mode; the
			// sender must be a DataGridViewDev.
			if( (sender as DataGridViewDev).DataMode == DataMode.Edit)
				(sender as DataGridViewDev).DataState = DataState.Changed;
		}
		#endregion
		#region Screen efficiency Past DPI, DisplaySize,Resize

		public int GetDpix()
		{
			// Returns the larger of the screen DPI reported by Graphics and AppliedDPI from the
			// user's registry, which defaults to 96. For example, 96 and 144 give 144. A missing
			// key leaves realDpix at 0, so the Graphics value is used.
			int dpix;
			using (Graphics graphics = this.CreateGraphics()) dpix = (int)graphics.DpiX;
			int realDpix = 0;
			var keySub = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop\WindowMetrics");
			if (keySub != null)
			{
				realDpix = Convert.ToInt32(keySub.GetValue("AppliedDPI", "96"));
				keySub.Close();
			}
			return Math.Max(dpix, realDpix);
		}

		/// <summary>
		/// 현재 DPI 설정값으로 비율을 가져온다.
		/// </summary>
		/// <returns></returns>
		public double GetDpiRatio()
		{
			int dpix = GetDpix();
			return GetDpiRatio(dpix);
		}

		public double GetDpiRatio(int dpix)
		{
			// Only exact values map: 192 gives 2, 144 gives 1.5, and anything else, such as 120,
			// gives 1.
			return dpix == 192 ? 2 : dpix == 144 ? 1.5 : 1;
		}

		public double GetDpiRatioReality(int dpix)
		{
			// Uses the same exact matches with smaller factors: 192 gives 1.5, 144 gives 1.25, and
			// anything else gives 1.
			return dpix == 192 ? 1.5 : dpix == 144 ? 1.25 : 1;
		}

		/// <summary>
		/// DPI 설정값에 따라 컨트롤 크기를 Resize
		/// </summary>
		public void ControlResizeByDpix()
		{
			int dpix = GetDpix();
			ControlResizeByDpix(dpix);
		}


		/// <summary>
		/// DPI의 설정값에 따라 컨트롤 크기를 Resize
		/// </summary>
		public void ControlResizeByDpix(int dpix)
		{
			// Scales the whole control tree by the ratio and then repaints.
			double ratio = GetDpiRatio(dpix);
			ControlResizeByDpix(Controls, ratio);
			Refresh();
		}

		/// <summary>
		/// Grids scale their row height and column widths but not their own size. Containers are
		/// resized after their children. Other controls are skipped while AutoScaleMode is Font,
		/// which InitializeComponent sets, so by default only grids change.
		/// </summary>
		public void ControlResizeByDpix(System.Windows.Forms.Control.ControlCollection cc, double ratio)
		{
			foreach (Control c in cc)
			{
				if (c.GetType() == typeof(DataGridViewDev))
				{
					ControlResizeByDpix(c as DataGridViewDev, ratio);
				}
				else if (c.HasChildren)
				{
					ControlResizeByDpix(c.Controls, ratio);
					if (AutoScaleMode != AutoScaleMode.Font)
					{
						// For example, a width of 200 at ratio 1.5 becomes 300.
						c.Width = Convert.ToInt32(c.Width * ratio);
						c.Height = Convert.ToInt32(c.Height * ratio);
					}
				}
				else if (AutoScaleMode != AutoScaleMode.Font)
				{
					c.Width = Convert.ToInt32(c.Width * ratio);
					c.Height = Convert.ToInt32(c.Height * ratio);
				}
			}
		}

		public void ControlResizeByDpix(DataGridView grid, double ratio)
		{
			// Convert.ToInt32 rounds halves to even. For example, a row height of 23 at ratio 1.5
			// gives 34.5, which becomes 34, and 22 at ratio 2 gives 44.
			grid.RowTemplate.Height = Convert.ToInt32(grid.RowTemplate.Height * ratio);
			foreach (DataGridViewColumn column in grid.Columns)
			{
				column.Width = Convert.ToInt32(column.Width * ratio);
			}
		}

		#endregion
		# region 컴퍼넌트 디자이너에서 생성한 코드

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Designer components are released only on an explicit dispose, before the base
				// form cleans up.
				if(components != null)
				{
					components.Dispose();
				}
				
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FrameForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(699, 454);
			this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "FrameForm";
			this.Text = "FrameForm";
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
