using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// BrowserForm에서 사용하는 IDL입니다.
    /// </summary>
    public interface IBrowser
    {
        #region 메소드
        void ApplicationExit();

        void ShowErrorWindow(string strErrorMsg);

        void ShowErrorWindow(Exception e);

        /// <summary>
        /// Same as the Exception overload, with a close time for the error window added.
        /// </summary>
        void ShowErrorWindow(Exception e, int intCloseTime);

        void ShowErrorWindow(DBResultInfo DRInfo);

        void SetStatusMessage(string strMessage);

        void FormOpen(bool bLive, string ModuleName, string FormName, OpenType eOpenType, object[] Param);

        void PopupOpen(string FormName, OpenType eOpenType, ArrayList alControls, object[] Param);

        void ButtonRefresh();

        /// <summary>
        /// _dsData is passed by ref, so the implementation may assign a new DataSet; read the
        /// results from the variable after the call, not from a reference taken before it.
        /// </summary>
        DBResultInfo ExecuteQuery(string _Query, ref DataSet _dsData);

        DBResultInfo ExecuteSave(string _Query, ref DataSet _dsData);

        /// <summary>
        /// Procedure parameters go in as a DataTable; results come back through the ref DataSet and
        /// the returned DBResultInfo.
        /// </summary>
        DBResultInfo ExecuteProcQuery(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData);

        DBResultInfo ExecuteProcSave(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData);       

        DBResultInfo ExecuteSaveAuto(CommandType _CmdType, string _ProcName, ref DataSet _dsData);

        DBResultInfo ToolExecuteProcQuery(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData);

        DBResultInfo ToolExecuteProcSave(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData);

        /// <summary>
        /// The User variants take the database kind and connection string from the caller on every
        /// call.
        /// </summary>
        DBResultInfo UserExecuteProcQuery(DBKind DbKind, string ConnectionString , string _QueryType , string _ProcName , DataTable _dtPara, ref DataSet _dsData);

        DBResultInfo UserExecuteProcSave(DBKind DbKind, string ConnectionString , string _QueryType , string _ProcName , DataTable _dtPara, ref DataSet _dsData);
        
        DBResultInfo UserExecuteQuery(DBKind DbKind, string ConnectionString, string _Query, ref DataSet _dsData);

        DBResultInfo UserExecuteSave(DBKind DbKind, string ConnectionString, string _Query, ref DataSet _dsData);        

        DBResultInfo UserExecuteSaveAuto(DBKind DbKind, string ConnectionString, CommandType _CmdType, string _ProcName, ref DataSet _dsData);

        DataTable GetBindingDataSource(string Name, string AddWhereQuery);

        // Session 관련
        string GetSessionInfo(string Name);
        void SessionRefresh();

        /// <summary>
        /// Read-only, so screens can read the session id but cannot replace it.
        /// </summary>
        Guid ClientSessionID { get; }

        #endregion

        #region 프로퍼티
        /// <summary>
        /// 현재윈도우를 항상 앞에 표시할데, 뒤로 보낼것인가에 대한 여부를 결정합니다
        /// </summary>
        bool TopMost { get; set; }

        /// <summary>
        /// 위치를 설정합니다
        /// </summary>
        Point Location { get; set; }

        /// <summary>
        /// 윈도우의 상태 (활성/비활성 등)를 반환합니다.
        /// </summary>
        System.Windows.Forms.FormWindowState WindowState { get; }

        /// <summary>
        /// Converts a point from this window's client coordinates to screen coordinates, as
        /// Control.PointToScreen does.
        /// </summary>
        Point PointToScreen(Point p);

        /// <summary>
        /// Form이 현재 Activate되어있는지 알수 있습니다.
        /// </summary>
        bool Activate { get; }

        bool ShowInTaskbar { get; set; }

        /// <summary>
        /// Form에서 Sender를 보고싶지 않을경우 visible를 false로 함
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Query or 조회버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonQuery { get; set; }
        /// <summary>
        /// New or 취소 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonNew { get; set; }
        /// <summary>
        /// Add or 추가 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonAdd { get; set; }
        /// <summary>
        /// Save or 저장 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonSave { get; set; }
        /// <summary>
        /// Delete or 삭제 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonDelete { get; set; }
        /// <summary>
        /// Preview or 미리보기 or 자료확인 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonPreview { get; set; }
        /// <summary>
        /// Print or 인쇄 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonPrint { get; set; }
        /// <summary>
        /// Help or 도움말 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonHelp { get; set; }     
        #endregion

        DBAdapterForOleDB BizAdapter { get; }

        DBAdapterForOleDB ToolAdapter { get; }

        WebServiceBusiness GWWebService { get; }

        //현재 활성화된 폼에서 인자를 다른 Form으로 보낼수 있음.
        void FormTransData(string FormName, string Method, object[] Param);

        cookieBox CookieBox { get; }

        void SetLastNotice(string Subject, bool IsNew);
    }
}
