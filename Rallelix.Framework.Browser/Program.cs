using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Browser
{
    static class Program
    {
        /// <summary>
        /// Applies a staged updater, signs in against a server of Server.cfg, brings the updater up
        /// to date, checks the chosen service for newer files and opens the browser window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception in a window's event handler is reported and the program goes on.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);

            if (RallelixUpdaterUtils.NewUpdaterExists()) RallelixUpdaterUtils.NewUpdaterApply();

            DataSet dsServer = UtilBrowser.LoadConfigFile(Application.StartupPath, "Server.cfg");
            LoginForm login = new LoginForm(dsServer);
            Application.Run(login);
            if (!login._OK) return;

            DataRow server = dsServer.Tables[0].Rows.Cast<DataRow>().First(row => row["name"].ToString() == login.ServiceName);
            string domain = server["domain"].ToString() == "" ? login._DefaultDomain : server["domain"].ToString();
            string vitualPath = server["vitualpath"].ToString();

            try
            {
                UtilBrowser util = new UtilBrowser(new WebServiceBase(domain, vitualPath));
                util.UpdateDownloadUpdater(Application.StartupPath);
                if (util.UpdateCheck(Application.StartupPath))
                    MessageBox.Show("서버에 새로운 파일이 있습니다. 업데이트 후 다시 실행하세요.", "업데이트");
            }
            catch (Exception ex)
            {
                MessageBox.Show("업데이트 확인에 실패했습니다.\n" + ex.Message, "업데이트");
            }

            Application.Run(new Main(login.ServiceName, domain, vitualPath, login.SessionInfo));
        }

        /// <summary>
        /// This machine's IP address.
        /// </summary>
        public static string UpdateIP()
        {
            return SystemInfo.GetLanIP();
        }
    }
}
