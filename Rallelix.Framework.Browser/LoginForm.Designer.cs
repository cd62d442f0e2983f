namespace Rallelix.Framework.Browser
{
    partial class LoginForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 폼 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.cboService = new Rallelix.Framework.Controls.ComboBoxDev(this.components);
            this.txtUserID = new Rallelix.Framework.Controls.TextBoxDev(this.components);
            this.txtPasswd = new Rallelix.Framework.Controls.TextBoxDev(this.components);
            this.btnLogin = new System.Windows.Forms.Button();
            this.panMain = new Rallelix.Framework.Controls.PanelDev(this.components);
            this.chkAutoLogin = new Rallelix.Framework.Controls.CheckBoxDev(this.components);
            this.chkSavePass = new Rallelix.Framework.Controls.CheckBoxDev(this.components);
            this.txtIP = new Rallelix.Framework.Controls.TextBoxDev(this.components);
            this.lblIP = new Rallelix.Framework.Controls.LabelDev(this.components);
            this.btnErage = new System.Windows.Forms.Button();
            this.btnIP = new System.Windows.Forms.Button();
            this.lblClose = new System.Windows.Forms.Label();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboService
            // 
            this.cboService.AddBlankLine = true;
            this.cboService.AddBlankText = "-전체-";
            this.cboService.AddWhereQuery = "";
            this.cboService.AllowBaseThema = true;
            this.cboService.AllowEmpty = false;
            this.cboService.BindingComponent = "";
            this.cboService.BindingField = "";
            this.cboService.BindingPopup = "";
            this.cboService.BindingPopupField = "";
            this.cboService.BorderColor = System.Drawing.Color.Black;
            this.cboService.CausesValidation = false;
            this.cboService.DataSourceBinding = null;
            this.cboService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboService.EditValue = "";
            this.cboService.FormattingEnabled = true;
            this.cboService.IntegralHeight = false;
            this.cboService.Location = new System.Drawing.Point(314, 110);
            this.cboService.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboService.MaxLength = 32767;
            this.cboService.Name = "cboService";
            this.cboService.Size = new System.Drawing.Size(158, 23);
            this.cboService.TabIndex = 1;
            this.cboService.UserRowFilter = "";
            this.cboService.SelectedIndexChanged += new System.EventHandler(this.cboService_SelectedIndexChanged);
            // 
            // txtUserID
            // 
            this.txtUserID.AddWhereQuery = "";
            this.txtUserID.AllowBaseThema = true;
            this.txtUserID.AllowEmpty = false;
            this.txtUserID.BindingComponent = "";
            this.txtUserID.BindingField = "UserID";
            this.txtUserID.BindingPopup = "";
            this.txtUserID.BindingPopupField = "";
            this.txtUserID.DataSourceBinding = null;
            this.txtUserID.EditValue = "";
            this.txtUserID.Encrypt = false;
            this.txtUserID.EnterSelectAll = true;
            this.txtUserID.Location = new System.Drawing.Point(314, 134);
            this.txtUserID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUserID.MaxLength = 17;
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.PlaceHolder = "ID";
            this.txtUserID.Size = new System.Drawing.Size(158, 23);
            this.txtUserID.TabIndex = 4;
            this.txtUserID.TextChanged += new System.EventHandler(this.txtUserID_TextChanged);
            // 
            // txtPasswd
            // 
            this.txtPasswd.AddWhereQuery = "";
            this.txtPasswd.AllowBaseThema = true;
            this.txtPasswd.AllowEmpty = true;
            this.txtPasswd.BindingComponent = "";
            this.txtPasswd.BindingField = "Passwd";
            this.txtPasswd.BindingPopup = "";
            this.txtPasswd.BindingPopupField = "";
            this.txtPasswd.DataSourceBinding = null;
            this.txtPasswd.EditValue = "";
            this.txtPasswd.Encrypt = false;
            this.txtPasswd.EnterSelectAll = true;
            this.txtPasswd.Location = new System.Drawing.Point(314, 158);
            this.txtPasswd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPasswd.MaxLength = 15;
            this.txtPasswd.Name = "txtPasswd";
            this.txtPasswd.PasswordChar = '*';
            this.txtPasswd.PlaceHolder = "PASSWORD";
            this.txtPasswd.Size = new System.Drawing.Size(158, 23);
            this.txtPasswd.TabIndex = 5;
            this.txtPasswd.TextChanged += new System.EventHandler(this.txtPasswd_TextChanged);
            // 
            // btnLogin
            // 
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogin.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnLogin.Location = new System.Drawing.Point(477, 133);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(57, 48);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "로그인";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // panMain
            // 
            this.panMain.AllowBaseThema = true;
            this.panMain.BackColor = System.Drawing.Color.White;
            this.panMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panMain.BackgroundImage")));
            this.panMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMain.Controls.Add(this.chkAutoLogin);
            this.panMain.Controls.Add(this.chkSavePass);
            this.panMain.Controls.Add(this.txtIP);
            this.panMain.Controls.Add(this.lblIP);
            this.panMain.Controls.Add(this.btnErage);
            this.panMain.Controls.Add(this.btnIP);
            this.panMain.Controls.Add(this.lblClose);
            this.panMain.Controls.Add(this.cboService);
            this.panMain.Controls.Add(this.btnLogin);
            this.panMain.Controls.Add(this.txtPasswd);
            this.panMain.Controls.Add(this.txtUserID);
            this.panMain.DataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.panMain.DataSource = null;
            this.panMain.DataState = Rallelix.Framework.Library.DataState.UnChanged;
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(1, 1);
            this.panMain.Name = "panMain";
            this.panMain.RowIndex = -1;
            this.panMain.Size = new System.Drawing.Size(563, 237);
            this.panMain.SPQueryName = "";
            this.panMain.SPSaveName = "";
            this.panMain.TabIndex = 9;
            this.panMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panMain_MouseDown);
            this.panMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panMain_MouseMove);
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AddBlankLine = true;
            this.chkAutoLogin.AddWhereQuery = "";
            this.chkAutoLogin.AllowBaseThema = true;
            this.chkAutoLogin.AllowEmpty = true;
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.BindingComponent = "";
            this.chkAutoLogin.BindingField = "";
            this.chkAutoLogin.BindingPopup = "";
            this.chkAutoLogin.BindingPopupField = "";
            this.chkAutoLogin.BorderColor = System.Drawing.Color.Transparent;
            this.chkAutoLogin.CheckValue = "";
            this.chkAutoLogin.DataSourceBinding = null;
            this.chkAutoLogin.EditValue = "";
            this.chkAutoLogin.ForeColor = System.Drawing.Color.White;
            this.chkAutoLogin.Location = new System.Drawing.Point(422, 187);
            this.chkAutoLogin.MaxLength = 32767;
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(90, 19);
            this.chkAutoLogin.TabIndex = 14;
            this.chkAutoLogin.Text = "자동 로그인";
            this.chkAutoLogin.UnCheckValue = "";
            this.chkAutoLogin.UseVisualStyleBackColor = false;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // chkSavePass
            // 
            this.chkSavePass.AddBlankLine = true;
            this.chkSavePass.AddWhereQuery = "";
            this.chkSavePass.AllowBaseThema = true;
            this.chkSavePass.AllowEmpty = true;
            this.chkSavePass.AutoSize = true;
            this.chkSavePass.BackColor = System.Drawing.Color.Transparent;
            this.chkSavePass.BindingComponent = "";
            this.chkSavePass.BindingField = "";
            this.chkSavePass.BindingPopup = "";
            this.chkSavePass.BindingPopupField = "";
            this.chkSavePass.BorderColor = System.Drawing.Color.Transparent;
            this.chkSavePass.CheckValue = "";
            this.chkSavePass.DataSourceBinding = null;
            this.chkSavePass.EditValue = "";
            this.chkSavePass.ForeColor = System.Drawing.Color.White;
            this.chkSavePass.Location = new System.Drawing.Point(314, 187);
            this.chkSavePass.MaxLength = 32767;
            this.chkSavePass.Name = "chkSavePass";
            this.chkSavePass.Size = new System.Drawing.Size(102, 19);
            this.chkSavePass.TabIndex = 13;
            this.chkSavePass.Text = "패스워드 저장";
            this.chkSavePass.UnCheckValue = "";
            this.chkSavePass.UseVisualStyleBackColor = false;
            // 
            // txtIP
            // 
            this.txtIP.AddWhereQuery = "";
            this.txtIP.AllowBaseThema = true;
            this.txtIP.AllowEmpty = true;
            this.txtIP.BindingComponent = "";
            this.txtIP.BindingField = "IP";
            this.txtIP.BindingPopup = "";
            this.txtIP.BindingPopupField = "";
            this.txtIP.DataSourceBinding = null;
            this.txtIP.EditValue = "";
            this.txtIP.Encrypt = false;
            this.txtIP.EnterSelectAll = false;
            this.txtIP.Location = new System.Drawing.Point(8, 205);
            this.txtIP.Name = "txtIP";
            this.txtIP.PlaceHolder = "";
            this.txtIP.Size = new System.Drawing.Size(100, 23);
            this.txtIP.TabIndex = 12;
            this.txtIP.Visible = false;
            // 
            // lblIP
            // 
            this.lblIP.AddWhereQuery = "";
            this.lblIP.AllowBaseThema = true;
            this.lblIP.AllowEmpty = true;
            this.lblIP.AutoSize = true;
            this.lblIP.BackColor = System.Drawing.Color.Transparent;
            this.lblIP.BindingComponent = "";
            this.lblIP.BindingField = "";
            this.lblIP.BindingPopup = "";
            this.lblIP.BindingPopupField = "";
            this.lblIP.DataSourceBinding = null;
            this.lblIP.EditValue = "";
            this.lblIP.Location = new System.Drawing.Point(318, 209);
            this.lblIP.MaxLength = 32767;
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(0, 15);
            this.lblIP.TabIndex = 11;
            this.lblIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnErage
            // 
            this.btnErage.BackColor = System.Drawing.Color.Transparent;
            this.btnErage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnErage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnErage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnErage.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnErage.Image = ((System.Drawing.Image)(resources.GetObject("btnErage.Image")));
            this.btnErage.Location = new System.Drawing.Point(503, 111);
            this.btnErage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnErage.Name = "btnErage";
            this.btnErage.Size = new System.Drawing.Size(23, 23);
            this.btnErage.TabIndex = 10;
            this.btnErage.UseVisualStyleBackColor = false;
            this.btnErage.Click += new System.EventHandler(this.btnErage_Click);
            // 
            // btnIP
            // 
            this.btnIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnIP.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnIP.Location = new System.Drawing.Point(477, 110);
            this.btnIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnIP.Name = "btnIP";
            this.btnIP.Size = new System.Drawing.Size(23, 24);
            this.btnIP.TabIndex = 9;
            this.btnIP.Text = "IP";
            this.btnIP.UseVisualStyleBackColor = true;
            this.btnIP.Click += new System.EventHandler(this.btnIP_Click);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(529, 11);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(20, 20);
            this.lblClose.TabIndex = 8;
            this.lblClose.Text = "X";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(565, 239);
            this.ControlBox = false;
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "로그인";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.ComboBoxDev cboService;
        private Controls.TextBoxDev txtUserID;
        private Controls.TextBoxDev txtPasswd;
        private System.Windows.Forms.Button btnLogin;
        private Controls.PanelDev panMain;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Button btnIP;
        private System.Windows.Forms.Button btnErage;
        private Controls.LabelDev lblIP;
        private Controls.TextBoxDev txtIP;
        private Controls.CheckBoxDev chkAutoLogin;
        private Controls.CheckBoxDev chkSavePass;

        //values to handle form dragging
        /// <summary>
        /// browser form position
        /// </summary>
        private System.Drawing.Point pBrowserLocation = new System.Drawing.Point();
        /// <summary>
        /// mouse click position
        /// </summary>
        private System.Drawing.Point pBrowserTopClick = new System.Drawing.Point();
        /// <summary>
        /// current mouse position
        /// </summary>
        private System.Drawing.Point pCurrent = new System.Drawing.Point();

    }
}
