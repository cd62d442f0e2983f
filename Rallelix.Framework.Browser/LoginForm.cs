/*
 * Signs a user in against a server chosen from the rows of the first table of the DataSet given to
 * the constructor. On load the combo box is filled from that table and saved settings are
 * restored; if auto sign-in was saved, a 5-second timer is started whose tick runs the login
 * handler as if the button were clicked. Editing the ID or password, a click on the login button
 * or the close label stops that timer. After the form closes, callers read _OK, _Close and the
 * base UserID. Dragging the borderless main panel moves the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Rallelix.Framework.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// Rallelix Framework LoginForm
    /// </summary>
    public partial class LoginForm : FrameForm
    {
        /// <summary>
        /// Delays auto sign-in; started only from LoadUserInfo and stopped by a login attempt,
        /// close, or any edit to the ID or password text.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Used as the server address whenever a row's domain column is empty.
        /// </summary>
        public String _DefaultDomain = "http://vendor.example";

        /// <summary>
        /// Set to true only after a sign-in that returned at least one row.
        /// </summary>
        public Boolean _OK = false;

        /// <summary>
        /// Set to true only when the close label is clicked.
        /// </summary>
        public Boolean _Close = false;

        public DataSet dsServer = null;

        public LoginForm(DataSet _dsServer)
        {
            InitializeComponent();

            #region [ CboIndex 세팅 ]
            // The first table must have the columns name, domain and vitualpath, which the
            // handlers below read.
            dsServer = _dsServer;
            #endregion

            timer.Interval = 5000;
            timer.Tick += new EventHandler(Timer_Tick);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (chkAutoLogin.Checked)
            {
                // btnLogin_Click stops the still-enabled timer first, so each timer start yields
                // at most one automatic attempt.
                btnLogin_Click(null, null);
            }
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            // Both members are set before DataSource so SelectedValue yields the name column.
            cboService.ValueMember = "name";
            cboService.DisplayMember = "name";

            cboService.DataSource = dsServer.Tables[0];

            LoadUserInfo();
            txtIP.Text = Program.UpdateIP();

            // Keeps at most 15 characters; a 20-character value keeps its first 15.
            if (txtIP.Text.Length > 15)
            {
                txtIP.Text = txtIP.Text.Substring(0, 15);
            }
        }

        private void LoadUserInfo()
        {
            if (UserConfig.LoadConfigFile())
            {
                string saServer = UserConfig.GetServer();
                string saUserID = UserConfig.GetUserID();
                string saPassWD = UserConfig.GetPasswd();
                bool bSavePass = UserConfig.GetSavePass();
                bool bAutoLogin = UserConfig.GetAutoLogin();

                // An empty saved server leaves the combo box on its current selection.
                if (!SF.IsNullOrEmpty(saServer))
                {
                    cboService.EditValue = saServer;
                }

                txtUserID.Text = saUserID;
                txtPasswd.Text = saPassWD;
                chkSavePass.Checked = bSavePass;
                chkAutoLogin.Checked = bAutoLogin;

                // The timer starts only after the text fields are filled, so the TextChanged
                // events raised at the assignments above find it disabled and do not cancel it.
                if (bAutoLogin)
                {
                    timer.Start();
                }
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            // A pending auto sign-in is called off with the form.
            timer.Stop();
            _OK = false;
            _Close = true;
            base.UserID = "";
            this.Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }

            // Checks run in order: empty ID, empty password, then ServiceTest; a failed
            // ServiceTest just returns.
            if (txtUserID.Text.Length == 0)
            {
                MessageBox.Show("ID를 입력하세요");
            }
            else if (txtPasswd.Text.Length == 0)
            {
                MessageBox.Show("패스워드를 입력하세요");
            }
            else if (!ServiceTest())
            {
                return;
            }
            else
            {
                // A null result means the call failed, OK false carries a server message, and
                // ResultRow 0 means no matching account.
                DBResultInfo resultInfo = Login(txtUserID.Text, txtPasswd.Text);

                if (resultInfo == null)
                {
                    MessageBox.Show("로그인 처리중 오류가 발생했습니다.", "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (!resultInfo.OK)
                    {
                        MessageBox.Show(resultInfo.ErrorMsg, "로그인 처리에 실패 했습니다.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (resultInfo.ResultRow == 0)
                        {
                            MessageBox.Show("아이디 비밀번호를 확인하세요!", "확인", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                        else
                        {
                            // Settings are written only on success, before the form closes with
                            // _OK true.
                            SaveUserInfo();
                            _OK = true;
                            base.UserID = txtUserID.Text;

                            this.Close();
                        }
                    }
                }
            }
        }

        private void SaveUserInfo()
        {
            UserConfig.Save(cboService.SelectedValue.ToString(), txtUserID.Text, txtPasswd.Text, chkSavePass.Checked, chkAutoLogin.Checked);
        }
        #region [ 접속 서버 변경될 때마다 Url 변경 ]
        /// <summary>
        /// When the selection changes, the matching row's name, domain and virtual path are applied
        /// through ServiceChange and then checked with ServiceTest.
        /// </summary>
        private void cboService_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboService.SelectedValue == null)
                return;

            string name = cboService.SelectedValue.ToString();

            foreach (DataRow row in dsServer.Tables[0].Rows)
            {
                if (row["name"].ToString() == name)
                {
                    // Only the first row whose name matches is used; an empty domain falls back to
                    // _DefaultDomain.
                    ServiceChange(row["name"].ToString(), row["domain"].ToString() == "" ? this._DefaultDomain : row["domain"].ToString(), row["vitualpath"].ToString());
                    ServiceTest();
                    break;
                }
            }
        }

        #endregion

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            if (txtUserID.Text.Trim().Length == 0)
                txtUserID.Focus();
            else
                txtPasswd.Focus();

            // Turning TopMost on and straight off brings the form to the front without keeping it
            // pinned above other windows.
            TopMost = true;
            TopMost = false;
        }

        private void panMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Form location and cursor screen position are captured together at the press; the
            // move handler offsets from both.
            pBrowserLocation = this.Location;

            //top client location
            Rallelix.Framework.Device.Mouse.GetCursorPosition(ref pBrowserTopClick);
            return;
        }

        private void panMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //current mouse location
                Rallelix.Framework.Device.Mouse.GetCursorPosition(ref pCurrent);

                // Form at (100,50), press at (300,200), cursor now at (320,190) gives a new
                // location of (120,40).
                int iChangeX = pBrowserLocation.X + (pCurrent.X - pBrowserTopClick.X);
                int iChangeY = pBrowserLocation.Y + (pCurrent.Y - pBrowserTopClick.Y);

                this.Location = new System.Drawing.Point(iChangeX, iChangeY);
            }

            return;
        }

        private void btnIP_Click(object sender, EventArgs e)
        {
            if (SF.IsNullOrEmpty(txtIP.Text))
            {
                txtIP.Text = SystemInfo.GetWanIp();
            }
            lblIP.Text = txtIP.Text;
        }

        private void btnErage_Click(object sender, EventArgs e)
        {
            // Clearing the fields and unchecking both boxes, then saving, overwrites the stored
            // credentials with empty values.
            txtUserID.Text = "";
            txtPasswd.Text = "";
            chkSavePass.Checked = false;
            chkAutoLogin.Checked = false;
            SaveUserInfo();
        }

        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoLogin.Checked)
            {
                // Turning auto sign-in on also turns on password saving; turning it off leaves
                // password saving unchanged.
                if (!chkSavePass.Checked)
                {
                    chkSavePass.Checked = true;
                }
            }
        }

        private void txtUserID_TextChanged(object sender, EventArgs e)
        {
            // Any typing cancels a pending auto sign-in.
            if (timer.Enabled)
            {
                timer.Stop();
            }
        }

        private void txtPasswd_TextChanged(object sender, EventArgs e)
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
        }
    }
}
