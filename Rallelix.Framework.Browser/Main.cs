/*
 * Hosts the application's screens as tab pages under one window, with a shared toolbar and a
 * status bar. Toolbar clicks go to whichever screen is active when the click happens.
 * ButtonRefresh copies that screen's button flags into the buttons' Enabled state, and it runs
 * whenever a tab is opened, closed or selected. Every Execute* method hands its DataSet by ref to
 * the DataProcessor and then reads the outcome from the returned set. Screens and popups are
 * loaded through UtilBrowser with the GWBase client, and session values are read from the first
 * row of dtSession.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Rallelix.Framework.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// The browser window: a toolbar for the active screen, the screens in tabs (Menu first), and
    /// a status bar with the message and the newest notice. Every server call runs through
    /// DataProcessor on the signed-in service.
    /// </summary>
    public class Main : Form, IBrowser
    {
        /// <summary>
        /// _VitualPath keeps this spelling throughout and is passed unchanged to the processor and
        /// to both service clients.
        /// </summary>
        private string _Name, _Domain, _VitualPath;
        /// <summary>
        /// Only row 0 of this table is ever read, by GetSessionInfo.
        /// </summary>
        private DataTable dtSession;
        private DataProcessor processor;
        private ToolStrip toolBar = new ToolStrip();
        private TabControl tabForms = new TabControl();
        private StatusStrip statusBar = new StatusStrip();
        private ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        private ToolStripStatusLabel lblNotice = new ToolStripStatusLabel();
        private ToolStripButton btnQuery, btnNew, btnAdd, btnSave, btnDelete, btnPreview, btnPrint, btnHelp;

        public Main(string _Name, string _Domain, string _VitualPath, DataTable _dtSession)
        {
            this._Name = _Name;
            this._Domain = _Domain;
            this._VitualPath = _VitualPath;
            dtSession = _dtSession;
            // All Execute* calls go through this processor, which receives this window plus the
            // same name, domain and path.
            processor = new DataProcessor(this, _Name, _Domain, _VitualPath);
            // Both clients build their URLs from the same domain and path, pointing at
            // BusinessService.asmx and BaseService.asmx.
            GWWebService = new WebServiceBusiness(_Domain, _VitualPath);
            GWBase = new WebServiceBase(_Domain, _VitualPath);

            // If the session has no UserID column, GetSessionInfo returns "", and the title ends
            // in "()".
            Text = "Rallelix Framework Browser - " + _Name + " (" + GetSessionInfo("UserID") + ")";
            ClientSize = new Size(1024, 700);
            // Every button starts disabled and stays so until ButtonRefresh finds an active screen
            // that allows it.
            btnQuery = AddButton("조회", f => f.ClickQuery());
            btnNew = AddButton("신규", f => f.ClickNew());
            btnAdd = AddButton("추가", f => f.ClickAdd());
            btnSave = AddButton("저장", f => f.ClickSave());
            btnDelete = AddButton("삭제", f => f.ClickDelete());
            btnPreview = AddButton("미리보기", f => f.ClickPreview());
            btnPrint = AddButton("인쇄", f => f.ClickPrint());
            btnHelp = AddButton("도움말", f => f.ClickHelp());
            tabForms.Dock = DockStyle.Fill;
            // Switching tabs re-reads the newly selected screen's button flags.
            tabForms.SelectedIndexChanged += (sender, e) => ButtonRefresh();
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            lblNotice.IsLink = true;
            // Clicking the notice sends "ShowLastNotice" with no parameters to every open tab
            // whose screen is named or typed "Menu".
            lblNotice.Click += (sender, e) => FormTransData("Menu", "ShowLastNotice", null);
            statusBar.Items.AddRange(new ToolStripItem[] { lblStatus, lblNotice });
            // The Fill control is added before the two docked strips. WinForms lays out
            // later-added docked controls first, so the tabs get only the space the toolbar and
            // status bar leave.
            Controls.Add(tabForms);
            Controls.Add(toolBar);
            Controls.Add(statusBar);
        }

        /// <summary>
        /// The Menu screen opens once the window is on screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Opens the Menu screen as the first tab.
            ShowForm(new Menu(), "메뉴");
        }

        public WebServiceBase GWBase { get; private set; }

        /// <summary>
        /// The handler looks up ActiveScreen at click time, so each button acts on the tab selected
        /// at that moment. With no screen it does nothing.
        /// </summary>
        private ToolStripButton AddButton(string text, Action<IDevForm> click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Enabled = false;
            button.Click += (sender, e) => { IDevForm form = ActiveScreen; if (form != null) click(form); };
            toolBar.Items.Add(button);
            return button;
        }

        /// <summary>
        /// The screen of the selected tab.
        /// </summary>
        public BaseForm ActiveScreen
        {
            // ShowForm stores the screen in the page's Tag. A page whose Tag is not a BaseForm
            // counts as having no screen.
            get { return tabForms.SelectedTab == null ? null : tabForms.SelectedTab.Tag as BaseForm; }
        }

        private void ShowForm(BaseForm form, string title)
        {
            // TopLevel must be false before a Form can be added to another control's Controls;
            // WinForms throws for a top-level form.
            form.Browser = this;
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            TabPage page = new TabPage(title);
            page.Tag = form;
            page.Controls.Add(form);
            // Closing the screen removes its page and refreshes the buttons, so no tab is left
            // pointing at a closed form.
            form.FormClosed += (sender, e) => { tabForms.TabPages.Remove(page); ButtonRefresh(); };
            tabForms.TabPages.Add(page);
            tabForms.SelectedTab = page;
            form.Show();
            // Setting SelectedTab to the page that is already selected raises no
            // SelectedIndexChanged, so the refresh is called directly here.
            ButtonRefresh();
        }

        #region 메소드
        public void ApplicationExit()
        {
            Application.Exit();
        }

        public void ShowErrorWindow(string strErrorMsg)
        {
            ShowErrorWindow(strErrorMsg, 0);
        }

        public void ShowErrorWindow(Exception e)
        {
            ShowErrorWindow(e, 0);
        }

        public void ShowErrorWindow(Exception e, int intCloseTime)
        {
            // The message and the stack trace are separated by a blank line.
            ShowErrorWindow(e.Message + "\r\n\r\n" + e.StackTrace, intCloseTime);
        }

        public void ShowErrorWindow(DBResultInfo DRInfo)
        {
            // Puts the error code on the first line and the message below it. Such windows never
            // close by themselves.
            ShowErrorWindow(DRInfo.ErrorCode + "\r\n" + DRInfo.ErrorMsg, 0);
        }

        /// <summary>
        /// A modal error window; a close time above zero closes it after that many seconds.
        /// </summary>
        private void ShowErrorWindow(string message, int closeTime)
        {
            using (Form window = new Form())
            {
                window.Text = "오류";
                window.StartPosition = FormStartPosition.CenterParent;
                window.ClientSize = new Size(480, 240);
                window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = message });
                // The timer is always created but started only for a positive close time. For
                // example, a closeTime of 3 sets Interval to 3000 ms, and the first tick closes
                // the window.
                Timer timer = new Timer();
                if (closeTime > 0)
                {
                    timer.Interval = closeTime * 1000;
                    timer.Tick += (sender, e) => window.Close();
                    timer.Start();
                }
                window.ShowDialog(this);
                // Disposing the timer once the modal loop returns stops it from ticking on a
                // window that is already closed and disposed.
                timer.Dispose();
            }
        }

        public void SetStatusMessage(string strMessage)
        {
            lblStatus.Text = strMessage;
        }

        /// <summary>
        /// Loads the screen (live: downloaded from the service, cached in AssemblyPacks) and shows
        /// it in a tab, as a modal popup or in a window of its own.
        /// </summary>
        public void FormOpen(bool bLive, string ModuleName, string FormName, OpenType eOpenType, object[] Param)
        {
            try
            {
                object obj = null;
                // LoadAssembly returns the created screen through obj. If obj is not a FrameForm,
                // the cast throws, and the catch shows that as an error window.
                new UtilBrowser(GWBase).LoadAssembly(FormType.Form, bLive, ModuleName, FormName, ref obj);
                FrameForm form = (FrameForm)obj;
                // Parameter is set before the screen is shown, so it is available when the screen
                // loads.
                form.Parameter = Param;
                if (eOpenType == OpenType.InBrowser)
                {
                    // ShowForm sets Browser itself, so the tab case returns before the assignment
                    // below.
                    ShowForm(form, form.Text);
                    return;
                }
                form.Browser = this;
                // Popup blocks until the screen closes. Any other open type opens a modeless
                // window of its own.
                if (eOpenType == OpenType.Popup) form.ShowDialog(this);
                else form.Show();
            }
            catch (Exception e)
            {
                ShowErrorWindow(e);
            }
        }

        /// <summary>
        /// Opens a downloaded popup modally; it fills the calling controls (alControls) itself.
        /// </summary>
        public void PopupOpen(string FormName, OpenType eOpenType, ArrayList alControls, object[] Param)
        {
            try
            {
                object obj = null;
                // Popups are always loaded live, with an empty module name.
                new UtilBrowser(GWBase).LoadAssembly(FormType.Popup, true, "", FormName, ref obj);
                PopupBaseForm popup = (PopupBaseForm)obj;
                popup.Browser = this;
                // alCons receives the controls the popup is expected to fill.
                popup.alCons = alControls;
                popup.Parameter = Param;
                popup.ShowDialog(this);
            }
            catch (Exception e)
            {
                ShowErrorWindow(e);
            }
        }

        /// <summary>
        /// Enables the toolbar buttons as the active screen's flags say.
        /// </summary>
        public void ButtonRefresh()
        {
            IDevForm form = ActiveScreen;
            // With no active screen, every button becomes disabled.
            ButtonQuery = form != null && form.ButtonQuery;
            ButtonNew = form != null && form.ButtonNew;
            ButtonAdd = form != null && form.ButtonAdd;
            ButtonSave = form != null && form.ButtonSave;
            ButtonDelete = form != null && form.ButtonDelete;
            ButtonPreview = form != null && form.ButtonPreview;
            ButtonPrint = form != null && form.ButtonPrint;
            ButtonHelp = form != null && form.ButtonHelp;
        }

        private static DBResultInfo Result(DataSet ds)
        {
            // The ref goes to this method's own parameter, so if GetDBResultInfo replaces the set,
            // the caller's DataSet stays unchanged.
            return DBResultInfo.GetDBResultInfo(ref ds);
        }

        public DBResultInfo ExecuteQuery(string _Query, ref DataSet _dsData)
        {
            // The processor may replace _dsData through the ref. The result info is read from
            // whatever set comes back, which is also the set the caller receives.
            processor.ExecuteQuery(_Query, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo ExecuteSave(string _Query, ref DataSet _dsData)
        {
            processor.ExecuteSave(_Query, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo ExecuteProcQuery(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            processor.ExecuteProcQuery(_ProcType, _ProcName, _dtPara, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo ExecuteProcSave(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            processor.ExecuteProcSave(_ProcType, _ProcName, _dtPara, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo ExecuteSaveAuto(CommandType _CmdType, string _ProcName, ref DataSet _dsData)
        {
            processor.ExecuteSaveAuto(_CmdType, _ProcName, ref _dsData);
            return Result(_dsData);
        }

        /// <summary>
        /// The Tool* variants follow the same pattern but call the processor's Tool procedures.
        /// </summary>
        public DBResultInfo ToolExecuteProcQuery(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            processor.ToolExecuteProcQuery(_ProcType, _ProcName, _dtPara, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo ToolExecuteProcSave(string _ProcType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            processor.ToolExecuteProcSave(_ProcType, _ProcName, _dtPara, ref _dsData);
            return Result(_dsData);
        }

        /// <summary>
        /// The User* variants also pass a DBKind and a connection string, so the call targets the
        /// database they name.
        /// </summary>
        public DBResultInfo UserExecuteProcQuery(DBKind DbKind, string ConnectionString, string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            processor.UserExecuteProcQuery(DbKind, ConnectionString, _QueryType, _ProcName, _dtPara, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo UserExecuteProcSave(DBKind DbKind, string ConnectionString, string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            processor.UserExecuteProcSave(DbKind, ConnectionString, _QueryType, _ProcName, _dtPara, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo UserExecuteQuery(DBKind DbKind, string ConnectionString, string _Query, ref DataSet _dsData)
        {
            processor.UserExecuteQuery(DbKind, ConnectionString, _Query, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo UserExecuteSave(DBKind DbKind, string ConnectionString, string _Query, ref DataSet _dsData)
        {
            processor.UserExecuteSave(DbKind, ConnectionString, _Query, ref _dsData);
            return Result(_dsData);
        }

        public DBResultInfo UserExecuteSaveAuto(DBKind DbKind, string ConnectionString, CommandType _CmdType, string _ProcName, ref DataSet _dsData)
        {
            processor.UserExecuteSaveAuto(DbKind, ConnectionString, _CmdType, _ProcName, ref _dsData);
            return Result(_dsData);
        }

        public DataTable GetBindingDataSource(string Name, string AddWhereQuery)
        {
            try
            {
                // Unlike the Execute* methods, this call goes straight to the business client,
                // without the processor.
                return GWWebService.GetBindingDataSource(Name, AddWhereQuery);
            }
            catch (Exception e)
            {
                ShowErrorWindow(e);
                // A failure has already been shown to the user, and the caller receives null
                // instead of a table.
                return null;
            }
        }

        public string GetSessionInfo(string Name)
        {
            // Returns "" when there is no session table, the table has no rows, or the column is
            // missing. Otherwise it returns the first row's value as text, so a DBNull value also
            // becomes "".
            if (dtSession == null || dtSession.Rows.Count == 0 || !dtSession.Columns.Contains(Name)) return "";
            return dtSession.Rows[0][Name].ToString();
        }

        /// <summary>
        /// Starts a new client session id.
        /// </summary>
        public void SessionRefresh()
        {
            // Replaces the id that the property initializer created when the window was
            // constructed.
            ClientSessionID = Guid.NewGuid();
        }

        public Guid ClientSessionID { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// Hands the data to every open screen of that name or type name.
        /// </summary>
        public void FormTransData(string FormName, string Method, object[] Param)
        {
            // Every open tab whose screen's Name or type name matches receives the call. When
            // nothing matches, nothing happens.
            foreach (TabPage page in tabForms.TabPages)
            {
                BaseForm form = page.Tag as BaseForm;
                if (form != null && (form.Name == FormName || form.GetType().Name == FormName)) form.ReceiveTransData(Method, Param);
            }
        }

        public void SetLastNotice(string Subject, bool IsNew)
        {
            lblNotice.Text = "공지: " + Subject;
            // The link is red for a new notice and blue otherwise.
            lblNotice.LinkColor = IsNew ? Color.Red : Color.Blue;
        }
        #endregion

        #region 프로퍼티
        bool IBrowser.Activate
        {
            // Form.ActiveForm is application-wide, so this is true only while this window has
            // focus.
            get { return ActiveForm == this; }
        }

        /// <summary>
        /// These wrap the buttons' Enabled state. ButtonRefresh sets them from the active screen,
        /// and they can also be set directly.
        /// </summary>
        public bool ButtonQuery { get { return btnQuery.Enabled; } set { btnQuery.Enabled = value; } }
        public bool ButtonNew { get { return btnNew.Enabled; } set { btnNew.Enabled = value; } }
        public bool ButtonAdd { get { return btnAdd.Enabled; } set { btnAdd.Enabled = value; } }
        public bool ButtonSave { get { return btnSave.Enabled; } set { btnSave.Enabled = value; } }
        public bool ButtonDelete { get { return btnDelete.Enabled; } set { btnDelete.Enabled = value; } }
        public bool ButtonPreview { get { return btnPreview.Enabled; } set { btnPreview.Enabled = value; } }
        public bool ButtonPrint { get { return btnPrint.Enabled; } set { btnPrint.Enabled = value; } }
        public bool ButtonHelp { get { return btnHelp.Enabled; } set { btnHelp.Enabled = value; } }

        /// <summary>
        /// The two adapters are separate instances, each created with the window.
        /// </summary>
        public DBAdapterForOleDB BizAdapter { get; } = new DBAdapterForOleDB();
        public DBAdapterForOleDB ToolAdapter { get; } = new DBAdapterForOleDB();
        public WebServiceBusiness GWWebService { get; private set; }
        public cookieBox CookieBox { get; } = new cookieBox();
        #endregion
    }
}
