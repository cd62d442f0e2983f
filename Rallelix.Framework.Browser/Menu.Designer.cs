namespace Rallelix.Framework.Browser
{
    partial class Menu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Rallelix.Framework.Controls.WebBrowserDev bwAD;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Rallelix.Framework.Controls.DataGridViewDevTextBoxCell dataGridViewDevTextBoxCell1 = new Rallelix.Framework.Controls.DataGridViewDevTextBoxCell();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            Rallelix.Framework.Controls.DataGridViewDevTextBoxCell dataGridViewDevTextBoxCell2 = new Rallelix.Framework.Controls.DataGridViewDevTextBoxCell();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            Rallelix.Framework.Controls.DataGridViewDevDateTimeBoxCell dataGridViewDevDateTimeBoxCell1 = new Rallelix.Framework.Controls.DataGridViewDevDateTimeBoxCell();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.sptMain = new Rallelix.Framework.Controls.SplitContainerDev(this.components);
            this.tabMenu = new Rallelix.Framework.Controls.TabControlDev(this.components);
            this.tabPageMenu = new System.Windows.Forms.TabPage();
            this.treMenu = new System.Windows.Forms.TreeView();
            this.MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStripAutoStartMenuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageAutoStartMenu = new System.Windows.Forms.TabPage();
            this.treAutoStartMenu = new System.Windows.Forms.TreeView();
            this.AutoStartMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AutoStartMenuStripRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.panGroupMiddle = new Rallelix.Framework.Controls.PanelDev(this.components);
            this.tabExchangeRate = new Rallelix.Framework.Controls.TabControlDev(this.components);
            this.tabPageExchangeRate = new System.Windows.Forms.TabPage();
            this.bwExchangeRate = new Rallelix.Framework.Controls.WebBrowserDev(this.components);
            this.tabSchedule = new Rallelix.Framework.Controls.TabControlDev(this.components);
            this.tabPageSchedule = new System.Windows.Forms.TabPage();
            this.panSchedule = new Rallelix.Framework.Controls.PanelDev(this.components);
            this.hdnUserID = new Rallelix.Framework.Controls.TextBoxDev(this.components);
            this.hdnScheduleDate = new Rallelix.Framework.Controls.TextBoxDev(this.components);
            this.txtMemo = new Rallelix.Framework.Controls.TextBoxDev(this.components);
            this.panScheduleButton = new Rallelix.Framework.Controls.PanelDev(this.components);
            this.btnScheduleSave = new System.Windows.Forms.Button();
            this.btnScheduleDel = new System.Windows.Forms.Button();
            this.lblScheduleDate = new Rallelix.Framework.Controls.LabelDev(this.components);
            this.calSchedule = new System.Windows.Forms.MonthCalendar();
            this.panAD = new Rallelix.Framework.Controls.PanelDev(this.components);
            this.btnNoticeRefresh = new System.Windows.Forms.Button();
            this.tabNotice = new Rallelix.Framework.Controls.TabControlDev(this.components);
            this.tabPageNotice = new System.Windows.Forms.TabPage();
            this.grdNotice = new Rallelix.Framework.Controls.DataGridViewDev(this.components);
            this.colNo = new Rallelix.Framework.Controls.DataGridViewDevTextBoxColumn();
            this.col2Subject = new Rallelix.Framework.Controls.DataGridViewDevTextBoxColumn();
            this.colCreateTime = new Rallelix.Framework.Controls.DataGridViewDevDateTimeBoxColumn();
            bwAD = new Rallelix.Framework.Controls.WebBrowserDev(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            this.tabMenu.SuspendLayout();
            this.tabPageMenu.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.tabPageAutoStartMenu.SuspendLayout();
            this.AutoStartMenuStrip.SuspendLayout();
            this.panGroupMiddle.SuspendLayout();
            this.tabExchangeRate.SuspendLayout();
            this.tabPageExchangeRate.SuspendLayout();
            this.tabSchedule.SuspendLayout();
            this.tabPageSchedule.SuspendLayout();
            this.panSchedule.SuspendLayout();
            this.panScheduleButton.SuspendLayout();
            this.panAD.SuspendLayout();
            this.tabNotice.SuspendLayout();
            this.tabPageNotice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNotice)).BeginInit();
            this.SuspendLayout();
            // 
            // bwAD
            // 
            bwAD.AllowNavigation = false;
            bwAD.AllowWebBrowserDrop = false;
            bwAD.CausesValidation = false;
            bwAD.Dock = System.Windows.Forms.DockStyle.Fill;
            bwAD.IsWebBrowserContextMenuEnabled = false;
            bwAD.Location = new System.Drawing.Point(5, 5);
            bwAD.MinimumSize = new System.Drawing.Size(20, 20);
            bwAD.Name = "bwAD";
            bwAD.ScrollBarsEnabled = false;
            bwAD.Size = new System.Drawing.Size(627, 118);
            bwAD.TabIndex = 0;
            bwAD.Url = new System.Uri("https://hosting.example/ad.html", System.UriKind.Absolute);
            bwAD.WebBrowserShortcutsEnabled = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(192, 159);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "뉴스";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(192, 143);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "환율정보";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(292, 152);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "뉴스";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // sptMain
            // 
            this.sptMain.AllowBaseThema = true;
            this.sptMain.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.sptMain.DataSource = null;
            this.sptMain.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Name = "sptMain";
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.tabMenu);
            this.sptMain.Panel1.Padding = new System.Windows.Forms.Padding(5);
            this.sptMain.Panel1MinSize = 240;
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.AutoScroll = true;
            this.sptMain.Panel2.Controls.Add(this.panGroupMiddle);
            this.sptMain.Panel2.Controls.Add(this.panAD);
            this.sptMain.Panel2.Controls.Add(this.btnNoticeRefresh);
            this.sptMain.Panel2.Controls.Add(this.tabNotice);
            this.sptMain.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.sptMain.RowIndex = -1;
            this.sptMain.Size = new System.Drawing.Size(914, 544);
            this.sptMain.SplitterDistance = 262;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.SPQueryName = "";
            this.sptMain.SPSaveName = "";
            this.sptMain.TabIndex = 3;
            // 
            // tabMenu
            // 
            this.tabMenu.AllowBaseThema = true;
            this.tabMenu.Controls.Add(this.tabPageMenu);
            this.tabMenu.Controls.Add(this.tabPageAutoStartMenu);
            this.tabMenu.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.tabMenu.DataSource = null;
            this.tabMenu.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.tabMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMenu.Location = new System.Drawing.Point(5, 5);
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.RowIndex = -1;
            this.tabMenu.SelectedIndex = 0;
            this.tabMenu.Size = new System.Drawing.Size(252, 534);
            this.tabMenu.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabMenu.SPQueryName = "";
            this.tabMenu.SPSaveName = "";
            this.tabMenu.TabIndex = 0;
            // 
            // tabPageMenu
            // 
            this.tabPageMenu.BackColor = System.Drawing.Color.White;
            this.tabPageMenu.Controls.Add(this.treMenu);
            this.tabPageMenu.Location = new System.Drawing.Point(4, 24);
            this.tabPageMenu.Name = "tabPageMenu";
            this.tabPageMenu.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMenu.Size = new System.Drawing.Size(244, 506);
            this.tabPageMenu.TabIndex = 0;
            this.tabPageMenu.Text = "메뉴";
            // 
            // treMenu
            // 
            this.treMenu.BackColor = System.Drawing.SystemColors.Window;
            this.treMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treMenu.ContextMenuStrip = this.MenuStrip;
            this.treMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treMenu.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treMenu.ForeColor = System.Drawing.Color.DimGray;
            this.treMenu.ItemHeight = 25;
            this.treMenu.Location = new System.Drawing.Point(3, 3);
            this.treMenu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.treMenu.Name = "treMenu";
            this.treMenu.Size = new System.Drawing.Size(238, 500);
            this.treMenu.TabIndex = 0;
            this.treMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treMenu_NodeMouseClick);
            this.treMenu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeMenu_NodeMouseDoubleClick);
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStripAutoStartMenuAdd});
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(179, 26);
            // 
            // menuStripAutoStartMenuAdd
            // 
            this.menuStripAutoStartMenuAdd.Name = "menuStripAutoStartMenuAdd";
            this.menuStripAutoStartMenuAdd.Size = new System.Drawing.Size(178, 22);
            this.menuStripAutoStartMenuAdd.Text = "자동시작 메뉴 추가";
            this.menuStripAutoStartMenuAdd.Click += new System.EventHandler(this.menuStripAutoStartMenuAdd_Click);
            // 
            // tabPageAutoStartMenu
            // 
            this.tabPageAutoStartMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageAutoStartMenu.Controls.Add(this.treAutoStartMenu);
            this.tabPageAutoStartMenu.Location = new System.Drawing.Point(4, 22);
            this.tabPageAutoStartMenu.Name = "tabPageAutoStartMenu";
            this.tabPageAutoStartMenu.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAutoStartMenu.Size = new System.Drawing.Size(244, 508);
            this.tabPageAutoStartMenu.TabIndex = 1;
            this.tabPageAutoStartMenu.Text = "자동시작";
            this.tabPageAutoStartMenu.UseVisualStyleBackColor = true;
            // 
            // treAutoStartMenu
            // 
            this.treAutoStartMenu.ContextMenuStrip = this.AutoStartMenuStrip;
            this.treAutoStartMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treAutoStartMenu.ItemHeight = 25;
            this.treAutoStartMenu.Location = new System.Drawing.Point(3, 3);
            this.treAutoStartMenu.Name = "treAutoStartMenu";
            this.treAutoStartMenu.Size = new System.Drawing.Size(236, 500);
            this.treAutoStartMenu.TabIndex = 0;
            this.treAutoStartMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treAutoStartMenu_NodeMouseClick);
            this.treAutoStartMenu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeMenu_NodeMouseDoubleClick);
            // 
            // AutoStartMenuStrip
            // 
            this.AutoStartMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AutoStartMenuStripRemove});
            this.AutoStartMenuStrip.Name = "AutoStartMenuStrip";
            this.AutoStartMenuStrip.Size = new System.Drawing.Size(99, 26);
            // 
            // AutoStartMenuStripRemove
            // 
            this.AutoStartMenuStripRemove.Name = "AutoStartMenuStripRemove";
            this.AutoStartMenuStripRemove.Size = new System.Drawing.Size(98, 22);
            this.AutoStartMenuStripRemove.Text = "삭제";
            this.AutoStartMenuStripRemove.Click += new System.EventHandler(this.AutoStartMenuStripRemove_Click);
            // 
            // panGroupMiddle
            // 
            this.panGroupMiddle.AllowBaseThema = true;
            this.panGroupMiddle.Controls.Add(this.tabExchangeRate);
            this.panGroupMiddle.Controls.Add(this.tabSchedule);
            this.panGroupMiddle.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.panGroupMiddle.DataSource = null;
            this.panGroupMiddle.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.panGroupMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panGroupMiddle.Location = new System.Drawing.Point(5, 297);
            this.panGroupMiddle.Name = "panGroupMiddle";
            this.panGroupMiddle.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panGroupMiddle.RowIndex = -1;
            this.panGroupMiddle.Size = new System.Drawing.Size(637, 208);
            this.panGroupMiddle.SPQueryName = "";
            this.panGroupMiddle.SPSaveName = "";
            this.panGroupMiddle.TabIndex = 3;
            // 
            // tabExchangeRate
            // 
            this.tabExchangeRate.AllowBaseThema = true;
            this.tabExchangeRate.Controls.Add(this.tabPageExchangeRate);
            this.tabExchangeRate.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.tabExchangeRate.DataSource = null;
            this.tabExchangeRate.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.tabExchangeRate.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabExchangeRate.Location = new System.Drawing.Point(427, 10);
            this.tabExchangeRate.Name = "tabExchangeRate";
            this.tabExchangeRate.RowIndex = -1;
            this.tabExchangeRate.SelectedIndex = 0;
            this.tabExchangeRate.Size = new System.Drawing.Size(180, 198);
            this.tabExchangeRate.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabExchangeRate.SPQueryName = "";
            this.tabExchangeRate.SPSaveName = "";
            this.tabExchangeRate.TabIndex = 1;
            // 
            // tabPageExchangeRate
            // 
            this.tabPageExchangeRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageExchangeRate.Controls.Add(this.bwExchangeRate);
            this.tabPageExchangeRate.Location = new System.Drawing.Point(4, 24);
            this.tabPageExchangeRate.Name = "tabPageExchangeRate";
            this.tabPageExchangeRate.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExchangeRate.Size = new System.Drawing.Size(172, 170);
            this.tabPageExchangeRate.TabIndex = 0;
            this.tabPageExchangeRate.Text = "환율정보";
            this.tabPageExchangeRate.UseVisualStyleBackColor = true;
            // 
            // bwExchangeRate
            // 
            this.bwExchangeRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bwExchangeRate.Location = new System.Drawing.Point(3, 3);
            this.bwExchangeRate.MinimumSize = new System.Drawing.Size(20, 20);
            this.bwExchangeRate.Name = "bwExchangeRate";
            this.bwExchangeRate.ScrollBarsEnabled = false;
            this.bwExchangeRate.Size = new System.Drawing.Size(164, 162);
            this.bwExchangeRate.TabIndex = 0;
            this.bwExchangeRate.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // tabSchedule
            // 
            this.tabSchedule.AllowBaseThema = true;
            this.tabSchedule.Controls.Add(this.tabPageSchedule);
            this.tabSchedule.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.tabSchedule.DataSource = null;
            this.tabSchedule.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.tabSchedule.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabSchedule.Location = new System.Drawing.Point(0, 10);
            this.tabSchedule.Name = "tabSchedule";
            this.tabSchedule.RowIndex = -1;
            this.tabSchedule.SelectedIndex = 0;
            this.tabSchedule.Size = new System.Drawing.Size(427, 198);
            this.tabSchedule.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabSchedule.SPQueryName = "";
            this.tabSchedule.SPSaveName = "";
            this.tabSchedule.TabIndex = 3;
            // 
            // tabPageSchedule
            // 
            this.tabPageSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSchedule.Controls.Add(this.panSchedule);
            this.tabPageSchedule.Location = new System.Drawing.Point(4, 24);
            this.tabPageSchedule.Name = "tabPageSchedule";
            this.tabPageSchedule.Padding = new System.Windows.Forms.Padding(1);
            this.tabPageSchedule.Size = new System.Drawing.Size(419, 170);
            this.tabPageSchedule.TabIndex = 0;
            this.tabPageSchedule.Text = "일정";
            this.tabPageSchedule.UseVisualStyleBackColor = true;
            // 
            // panSchedule
            // 
            this.panSchedule.AllowBaseThema = true;
            this.panSchedule.Controls.Add(this.hdnUserID);
            this.panSchedule.Controls.Add(this.hdnScheduleDate);
            this.panSchedule.Controls.Add(this.txtMemo);
            this.panSchedule.Controls.Add(this.panScheduleButton);
            this.panSchedule.Controls.Add(this.lblScheduleDate);
            this.panSchedule.Controls.Add(this.calSchedule);
            this.panSchedule.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.panSchedule.DataSource = null;
            this.panSchedule.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.panSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSchedule.Location = new System.Drawing.Point(1, 1);
            this.panSchedule.Name = "panSchedule";
            this.panSchedule.RowIndex = -1;
            this.panSchedule.Size = new System.Drawing.Size(415, 166);
            this.panSchedule.SPQueryName = "BP_UserSchedule_Q";
            this.panSchedule.SPSaveName = "BP_UserSchedule_S";
            this.panSchedule.TabIndex = 1;
            // 
            // hdnUserID
            // 
            this.hdnUserID.AddWhereQuery = "";
            this.hdnUserID.AllowBaseThema = true;
            this.hdnUserID.AllowEmpty = false;
            this.hdnUserID.BindingComponent = "";
            this.hdnUserID.BindingField = "UserID";
            this.hdnUserID.BindingPopup = "";
            this.hdnUserID.BindingPopupField = "";
            this.hdnUserID.DataSourceBinding = null;
            this.hdnUserID.EditValue = "";
            this.hdnUserID.Encrypt = false;
            this.hdnUserID.EnterSelectAll = false;
            this.hdnUserID.Location = new System.Drawing.Point(312, 80);
            this.hdnUserID.Name = "hdnUserID";
            this.hdnUserID.PlaceHolder = "";
            this.hdnUserID.Size = new System.Drawing.Size(100, 23);
            this.hdnUserID.TabIndex = 4;
            this.hdnUserID.Visible = false;
            // 
            // hdnScheduleDate
            // 
            this.hdnScheduleDate.AddWhereQuery = "";
            this.hdnScheduleDate.AllowBaseThema = true;
            this.hdnScheduleDate.AllowEmpty = false;
            this.hdnScheduleDate.BindingComponent = "";
            this.hdnScheduleDate.BindingField = "SchDate";
            this.hdnScheduleDate.BindingPopup = "";
            this.hdnScheduleDate.BindingPopupField = "";
            this.hdnScheduleDate.DataSourceBinding = null;
            this.hdnScheduleDate.EditValue = "";
            this.hdnScheduleDate.Encrypt = false;
            this.hdnScheduleDate.EnterSelectAll = false;
            this.hdnScheduleDate.Location = new System.Drawing.Point(312, 109);
            this.hdnScheduleDate.Name = "hdnScheduleDate";
            this.hdnScheduleDate.PlaceHolder = "";
            this.hdnScheduleDate.Size = new System.Drawing.Size(100, 23);
            this.hdnScheduleDate.TabIndex = 3;
            this.hdnScheduleDate.Visible = false;
            // 
            // txtMemo
            // 
            this.txtMemo.AddWhereQuery = "";
            this.txtMemo.AllowBaseThema = true;
            this.txtMemo.AllowEmpty = true;
            this.txtMemo.BindingComponent = "";
            this.txtMemo.BindingField = "Memo";
            this.txtMemo.BindingPopup = "";
            this.txtMemo.BindingPopupField = "";
            this.txtMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMemo.DataSourceBinding = null;
            this.txtMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMemo.EditValue = "";
            this.txtMemo.Encrypt = false;
            this.txtMemo.EnterSelectAll = false;
            this.txtMemo.Location = new System.Drawing.Point(220, 20);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.PlaceHolder = "";
            this.txtMemo.Size = new System.Drawing.Size(195, 116);
            this.txtMemo.TabIndex = 2;
            // 
            // panScheduleButton
            // 
            this.panScheduleButton.AllowBaseThema = true;
            this.panScheduleButton.Controls.Add(this.btnScheduleSave);
            this.panScheduleButton.Controls.Add(this.btnScheduleDel);
            this.panScheduleButton.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.panScheduleButton.DataSource = null;
            this.panScheduleButton.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.panScheduleButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panScheduleButton.Location = new System.Drawing.Point(220, 136);
            this.panScheduleButton.Name = "panScheduleButton";
            this.panScheduleButton.RowIndex = -1;
            this.panScheduleButton.Size = new System.Drawing.Size(195, 30);
            this.panScheduleButton.SPQueryName = "";
            this.panScheduleButton.SPSaveName = "";
            this.panScheduleButton.TabIndex = 4;
            // 
            // btnScheduleSave
            // 
            this.btnScheduleSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnScheduleSave.Location = new System.Drawing.Point(0, 0);
            this.btnScheduleSave.Name = "btnScheduleSave";
            this.btnScheduleSave.Size = new System.Drawing.Size(99, 30);
            this.btnScheduleSave.TabIndex = 1;
            this.btnScheduleSave.Text = "저 장";
            this.btnScheduleSave.UseVisualStyleBackColor = true;
            this.btnScheduleSave.Click += new System.EventHandler(this.btnScheduleSave_Click);
            // 
            // btnScheduleDel
            // 
            this.btnScheduleDel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnScheduleDel.Location = new System.Drawing.Point(98, 0);
            this.btnScheduleDel.Name = "btnScheduleDel";
            this.btnScheduleDel.Size = new System.Drawing.Size(97, 30);
            this.btnScheduleDel.TabIndex = 3;
            this.btnScheduleDel.Text = "삭제";
            this.btnScheduleDel.UseVisualStyleBackColor = true;
            this.btnScheduleDel.Click += new System.EventHandler(this.btnScheduleDel_Click);
            // 
            // lblScheduleDate
            // 
            this.lblScheduleDate.AddWhereQuery = "";
            this.lblScheduleDate.AllowBaseThema = true;
            this.lblScheduleDate.AllowEmpty = true;
            this.lblScheduleDate.BackColor = System.Drawing.Color.Gainsboro;
            this.lblScheduleDate.BindingComponent = "";
            this.lblScheduleDate.BindingField = "";
            this.lblScheduleDate.BindingPopup = "";
            this.lblScheduleDate.BindingPopupField = "";
            this.lblScheduleDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblScheduleDate.DataSourceBinding = null;
            this.lblScheduleDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScheduleDate.EditValue = "";
            this.lblScheduleDate.Location = new System.Drawing.Point(220, 0);
            this.lblScheduleDate.Margin = new System.Windows.Forms.Padding(0);
            this.lblScheduleDate.MaxLength = 32767;
            this.lblScheduleDate.Name = "lblScheduleDate";
            this.lblScheduleDate.Size = new System.Drawing.Size(195, 20);
            this.lblScheduleDate.TabIndex = 1;
            this.lblScheduleDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calSchedule
            // 
            this.calSchedule.Dock = System.Windows.Forms.DockStyle.Left;
            this.calSchedule.Location = new System.Drawing.Point(0, 0);
            this.calSchedule.MinDate = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.calSchedule.Name = "calSchedule";
            this.calSchedule.TabIndex = 0;
            this.calSchedule.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.calSchedule_DateSelected);
            // 
            // panAD
            // 
            this.panAD.AllowBaseThema = true;
            this.panAD.Controls.Add(bwAD);
            this.panAD.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.panAD.DataSource = null;
            this.panAD.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.panAD.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAD.Location = new System.Drawing.Point(5, 169);
            this.panAD.Name = "panAD";
            this.panAD.Padding = new System.Windows.Forms.Padding(5);
            this.panAD.RowIndex = -1;
            this.panAD.Size = new System.Drawing.Size(637, 128);
            this.panAD.SPQueryName = "";
            this.panAD.SPSaveName = "";
            this.panAD.TabIndex = 4;
            // 
            // btnNoticeRefresh
            // 
            this.btnNoticeRefresh.AutoSize = true;
            this.btnNoticeRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnNoticeRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNoticeRefresh.Image = global::Rallelix.Framework.Browser.Properties.Resources.BTN_REFRESH;
            this.btnNoticeRefresh.Location = new System.Drawing.Point(94, 5);
            this.btnNoticeRefresh.Name = "btnNoticeRefresh";
            this.btnNoticeRefresh.Size = new System.Drawing.Size(25, 24);
            this.btnNoticeRefresh.TabIndex = 1;
            this.btnNoticeRefresh.UseVisualStyleBackColor = false;
            this.btnNoticeRefresh.Click += new System.EventHandler(this.btnNoticeRefresh_Click);
            // 
            // tabNotice
            // 
            this.tabNotice.AllowBaseThema = true;
            this.tabNotice.Controls.Add(this.tabPageNotice);
            this.tabNotice.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.tabNotice.DataSource = null;
            this.tabNotice.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.tabNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabNotice.HotTrack = true;
            this.tabNotice.ItemSize = new System.Drawing.Size(80, 20);
            this.tabNotice.Location = new System.Drawing.Point(5, 5);
            this.tabNotice.Multiline = true;
            this.tabNotice.Name = "tabNotice";
            this.tabNotice.RowIndex = -1;
            this.tabNotice.SelectedIndex = 0;
            this.tabNotice.Size = new System.Drawing.Size(637, 164);
            this.tabNotice.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabNotice.SPQueryName = "";
            this.tabNotice.SPSaveName = "";
            this.tabNotice.TabIndex = 0;
            // 
            // tabPageNotice
            // 
            this.tabPageNotice.BackColor = System.Drawing.Color.White;
            this.tabPageNotice.Controls.Add(this.grdNotice);
            this.tabPageNotice.Location = new System.Drawing.Point(4, 24);
            this.tabPageNotice.Name = "tabPageNotice";
            this.tabPageNotice.Size = new System.Drawing.Size(629, 136);
            this.tabPageNotice.TabIndex = 0;
            this.tabPageNotice.Text = "공지사항";
            // 
            // grdNotice
            // 
            this.grdNotice.AllowBaseThema = true;
            this.grdNotice.AllowUserToAddRows = false;
            this.grdNotice.AllowUserToDeleteRows = false;
            this.grdNotice.AllowUserToResizeRows = false;
            this.grdNotice.AutoGenerateField = false;
            this.grdNotice.AutoValidation = true;
            this.grdNotice.BackgroundColor = System.Drawing.Color.White;
            this.grdNotice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdNotice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdNotice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdNotice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNo,
            this.col2Subject,
            this.colCreateTime});
            this.grdNotice.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.grdNotice.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdNotice.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNotice.DT = null;
            this.grdNotice.Initialized = false;
            this.grdNotice.IsBinding = false;
            this.grdNotice.Location = new System.Drawing.Point(0, 0);
            this.grdNotice.MultiSelect = false;
            this.grdNotice.Name = "grdNotice";
            this.grdNotice.PrimaryKey = null;
            this.grdNotice.QueryResultRowCount = 0;
            this.grdNotice.ReadOnly = true;
            this.grdNotice.RowHeadersVisible = false;
            this.grdNotice.RowHeadersWidth = 62;
            this.grdNotice.RowTemplate.Height = 23;
            this.grdNotice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdNotice.Size = new System.Drawing.Size(629, 136);
            this.grdNotice.SPQueryName = "BP_Notice_Q";
            this.grdNotice.SPSaveName = "";
            this.grdNotice.TabIndex = 0;
            this.grdNotice.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdNotice_CellDoubleClick);
            // 
            // colNo
            // 
            this.colNo.AddWhereQuery = null;
            this.colNo.AllowBaseThema = true;
            this.colNo.AllowEmpty = true;
            this.colNo.BindingComponent = null;
            this.colNo.BindingField = "No";
            this.colNo.BindingPopup = "";
            this.colNo.BindingPopupField = null;
            this.colNo.DataPropertyName = "No";
            this.colNo.DataSourceBinding = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNo.DefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewDevTextBoxCell1.AddWhereQuery = null;
            dataGridViewDevTextBoxCell1.AllowBaseThema = true;
            dataGridViewDevTextBoxCell1.AllowEmpty = true;
            dataGridViewDevTextBoxCell1.BindingComponent = null;
            dataGridViewDevTextBoxCell1.BindingField = "No";
            dataGridViewDevTextBoxCell1.BindingPopup = "";
            dataGridViewDevTextBoxCell1.BindingPopupField = null;
            dataGridViewDevTextBoxCell1.EditValue = null;
            dataGridViewDevTextBoxCell1.ErrorText = "";
            dataGridViewDevTextBoxCell1.MaxLength = 32767;
            dataGridViewDevTextBoxCell1.Style = dataGridViewCellStyle4;
            dataGridViewDevTextBoxCell1.Value = null;
            dataGridViewDevTextBoxCell1.ValueType = typeof(object);
            this.colNo.DefaultCellTemplate = dataGridViewDevTextBoxCell1;
            this.colNo.HeaderText = "No.";
            this.colNo.MaxLength = 32767;
            this.colNo.MinimumWidth = 8;
            this.colNo.Name = "colNo";
            this.colNo.ReadOnly = true;
            this.colNo.Width = 40;
            // 
            // col2Subject
            // 
            this.col2Subject.AddWhereQuery = null;
            this.col2Subject.AllowBaseThema = true;
            this.col2Subject.AllowEmpty = true;
            this.col2Subject.BindingComponent = null;
            this.col2Subject.BindingField = "Subject";
            this.col2Subject.BindingPopup = "";
            this.col2Subject.BindingPopupField = null;
            this.col2Subject.DataPropertyName = "Subject";
            this.col2Subject.DataSourceBinding = null;
            dataGridViewDevTextBoxCell2.AddWhereQuery = null;
            dataGridViewDevTextBoxCell2.AllowBaseThema = true;
            dataGridViewDevTextBoxCell2.AllowEmpty = true;
            dataGridViewDevTextBoxCell2.BindingComponent = null;
            dataGridViewDevTextBoxCell2.BindingField = "Subject";
            dataGridViewDevTextBoxCell2.BindingPopup = "";
            dataGridViewDevTextBoxCell2.BindingPopupField = null;
            dataGridViewDevTextBoxCell2.EditValue = null;
            dataGridViewDevTextBoxCell2.ErrorText = "";
            dataGridViewDevTextBoxCell2.MaxLength = 32767;
            dataGridViewDevTextBoxCell2.Style = dataGridViewCellStyle5;
            dataGridViewDevTextBoxCell2.Value = null;
            dataGridViewDevTextBoxCell2.ValueType = typeof(object);
            this.col2Subject.DefaultCellTemplate = dataGridViewDevTextBoxCell2;
            this.col2Subject.HeaderText = "제목";
            this.col2Subject.MaxLength = 32767;
            this.col2Subject.MinimumWidth = 8;
            this.col2Subject.Name = "col2Subject";
            this.col2Subject.ReadOnly = true;
            this.col2Subject.Width = 440;
            // 
            // colCreateTime
            // 
            this.colCreateTime.AddWhereQuery = null;
            this.colCreateTime.AllowBaseThema = true;
            this.colCreateTime.AllowEmpty = true;
            this.colCreateTime.BindingComponent = null;
            this.colCreateTime.BindingField = "CreateTime";
            this.colCreateTime.BindingPopup = null;
            this.colCreateTime.BindingPopupField = null;
            this.colCreateTime.Checked = false;
            this.colCreateTime.CustomFormat = "yyyy-MM-dd";
            this.colCreateTime.DataPropertyName = "CreateTime";
            this.colCreateTime.DataSourceBinding = null;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "yyyy-MM-dd";
            this.colCreateTime.DefaultCellStyle = dataGridViewCellStyle6;
            dataGridViewDevDateTimeBoxCell1.AddWhereQuery = null;
            dataGridViewDevDateTimeBoxCell1.AllowBaseThema = true;
            dataGridViewDevDateTimeBoxCell1.AllowEmpty = true;
            dataGridViewDevDateTimeBoxCell1.BindingComponent = null;
            dataGridViewDevDateTimeBoxCell1.BindingField = "CreateTime";
            dataGridViewDevDateTimeBoxCell1.BindingPopup = null;
            dataGridViewDevDateTimeBoxCell1.BindingPopupField = null;
            dataGridViewDevDateTimeBoxCell1.Checked = false;
            dataGridViewDevDateTimeBoxCell1.CustomFormat = "yyyy-MM-dd";
            dataGridViewDevDateTimeBoxCell1.DisplayType = System.Windows.Forms.DateTimePickerFormat.Short;
            dataGridViewDevDateTimeBoxCell1.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            dataGridViewDevDateTimeBoxCell1.EditValue = null;
            dataGridViewDevDateTimeBoxCell1.ErrorText = "";
            dataGridViewDevDateTimeBoxCell1.MaxDate = new System.DateTime(2999, 12, 31, 0, 0, 0, 0);
            dataGridViewDevDateTimeBoxCell1.MaxLength = 32767;
            dataGridViewDevDateTimeBoxCell1.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
            dataGridViewDevDateTimeBoxCell1.SaveDataType = System.TypeCode.DateTime;
            dataGridViewDevDateTimeBoxCell1.SaveFormat = "yyyyMMdd";
            dataGridViewDevDateTimeBoxCell1.ShowCheckBox = false;
            dataGridViewDevDateTimeBoxCell1.ShowUpDown = false;
            dataGridViewDevDateTimeBoxCell1.Style = dataGridViewCellStyle7;
            dataGridViewDevDateTimeBoxCell1.Value = null;
            dataGridViewDevDateTimeBoxCell1.ValueType = typeof(System.DateTime);
            this.colCreateTime.DefaultCellTemplate = dataGridViewDevDateTimeBoxCell1;
            this.colCreateTime.DisplayType = System.Windows.Forms.DateTimePickerFormat.Short;
            this.colCreateTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.colCreateTime.HeaderText = "등록일시";
            this.colCreateTime.MaxDate = new System.DateTime(2999, 12, 31, 0, 0, 0, 0);
            this.colCreateTime.MaxLength = 32767;
            this.colCreateTime.MinDate = new System.DateTime(1950, 1, 1, 0, 0, 0, 0);
            this.colCreateTime.MinimumWidth = 8;
            this.colCreateTime.Name = "colCreateTime";
            this.colCreateTime.ReadOnly = true;
            this.colCreateTime.SaveFormat = "yyyyMMdd";
            this.colCreateTime.ShowCheckBox = false;
            this.colCreateTime.ShowUpDown = false;
            this.colCreateTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCreateTime.Width = 150;
            // 
            // Menu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(914, 544);
            this.ControlBox = false;
            this.Controls.Add(this.sptMain);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(300, 366);
            this.Name = "Menu";
            this.Text = "메뉴";
            this.Shown += new System.EventHandler(this.Menu_Shown);
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            this.sptMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            this.tabMenu.ResumeLayout(false);
            this.tabPageMenu.ResumeLayout(false);
            this.MenuStrip.ResumeLayout(false);
            this.tabPageAutoStartMenu.ResumeLayout(false);
            this.AutoStartMenuStrip.ResumeLayout(false);
            this.panGroupMiddle.ResumeLayout(false);
            this.tabExchangeRate.ResumeLayout(false);
            this.tabPageExchangeRate.ResumeLayout(false);
            this.tabSchedule.ResumeLayout(false);
            this.tabPageSchedule.ResumeLayout(false);
            this.panSchedule.ResumeLayout(false);
            this.panSchedule.PerformLayout();
            this.panScheduleButton.ResumeLayout(false);
            this.panAD.ResumeLayout(false);
            this.tabNotice.ResumeLayout(false);
            this.tabPageNotice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNotice)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView treMenu;
        private Rallelix.Framework.Controls.TabControlDev tabNotice;
        private System.Windows.Forms.TabPage tabPageNotice;
        private Rallelix.Framework.Controls.TabControlDev tabExchangeRate;
        private System.Windows.Forms.TabPage tabPageExchangeRate;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private Rallelix.Framework.Controls.SplitContainerDev sptMain;
        private Rallelix.Framework.Controls.TabControlDev tabMenu;
        private System.Windows.Forms.TabPage tabPageMenu;
        private System.Windows.Forms.TabPage tabPageAutoStartMenu;
        private Rallelix.Framework.Controls.WebBrowserDev bwExchangeRate;
        private System.Windows.Forms.TreeView treAutoStartMenu;
        private Rallelix.Framework.Controls.PanelDev panGroupMiddle;
        private Rallelix.Framework.Controls.TabControlDev tabSchedule;
        private System.Windows.Forms.TabPage tabPageSchedule;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.MonthCalendar calSchedule;
        private System.Windows.Forms.Button btnScheduleSave;
        private Rallelix.Framework.Controls.LabelDev lblScheduleDate;
        private Rallelix.Framework.Controls.TextBoxDev txtMemo;
        private Rallelix.Framework.Controls.TextBoxDev hdnScheduleDate;
        private Rallelix.Framework.Controls.TextBoxDev hdnUserID;
        private Rallelix.Framework.Controls.PanelDev panSchedule;
        private Rallelix.Framework.Controls.PanelDev panScheduleButton;
        private System.Windows.Forms.Button btnScheduleDel;
        private Rallelix.Framework.Controls.DataGridViewDev grdNotice;
        private System.Windows.Forms.Button btnNoticeRefresh;
        private Rallelix.Framework.Controls.PanelDev panAD;
        private System.Windows.Forms.ContextMenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuStripAutoStartMenuAdd;
        private System.Windows.Forms.ContextMenuStrip AutoStartMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem AutoStartMenuStripRemove;
        private Rallelix.Framework.Controls.DataGridViewDevTextBoxColumn colNo;
        private Rallelix.Framework.Controls.DataGridViewDevTextBoxColumn col2Subject;
        private Rallelix.Framework.Controls.DataGridViewDevDateTimeBoxColumn colCreateTime;
    }
}
