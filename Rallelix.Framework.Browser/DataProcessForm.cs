/*
 * Runs one server call behind a small fixed dialog that shows a message, then closes itself. The
 * caller fills the public fields first, shows the form, and reads dsData or ToolTestOK once it has
 * closed. The call starts in OnShown, so the window and its label are on screen before the
 * blocking request. Any exception is turned into a fresh DataSet that holds only the result table
 * built from it, so callers always get a DataSet back on failure.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// Modal dialog that shows its message while it runs one call (ExecuteName) against the
    /// service's BusinessService and closes; the result set comes back in dsData, a failure as an
    /// OK=false ResultTable.
    /// </summary>
    public class DataProcessForm : Form
    {
        /// <summary>
        /// Picks the case in OnShown. A name that no case matches makes no call, and dsData stays
        /// as the caller set it.
        /// </summary>
        public string ExecuteName = "";
        public string QueryType = "";
        public string ProcName = "";
        public DataTable dtPara = null;
        /// <summary>
        /// Serves as both input and output. It carries the rows to send for the save and procedure
        /// calls and is replaced by whatever the server returns.
        /// </summary>
        public DataSet dsData = null;
        public CommandType CmdType = CommandType.Text;
        /// <summary>
        /// Used only by the User* cases, together with ConnectString.
        /// </summary>
        public DBKind DbKind = DBKind.MySQL;
        public string ConnectString = "";
        /// <summary>
        /// Set only by the "ToolTest" case. The other cases leave it false.
        /// </summary>
        public bool ToolTestOK = false;

        private string _Domain;
        private string _VirtualPath;

        public DataProcessForm(string message, string _Name, string _Domain, string _VirtualPath)
        {
            this._Domain = _Domain;
            this._VirtualPath = _VirtualPath;

            Text = _Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user has no close button, so the dialog closes only through
            // the Close at the end of OnShown.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 60);
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Pumps pending messages so the label paints before the synchronous web call blocks
            // the UI thread.
            Application.DoEvents();

            WebServiceBusiness service = new WebServiceBusiness(_Domain, _VirtualPath);
            try
            {
                switch (ExecuteName)
                {
                    case "ExecuteProcQuery": dsData = service.ExecuteProcQuery(QueryType, ProcName, dtPara, dsData); break;
                    case "ExecuteProcSave": dsData = service.ExecuteProcSave(QueryType, ProcName, dtPara, dsData); break;
                    case "ExecuteQuery": dsData = service.ExecuteQuery(ProcName); break;
                    case "ExecuteSave": dsData = service.ExecuteSave(ProcName, dsData); break;
                    case "ExecuteSaveAuto": dsData = service.ExecuteSaveAuto(CmdType, ProcName, dsData); break;
                    case "ToolExecuteProcQuery": dsData = service.ToolExecuteProcQuery(QueryType, ProcName, dtPara, dsData); break;
                    case "ToolExecuteProcSave": dsData = service.ToolExecuteProcSave(QueryType, ProcName, dtPara, dsData); break;
                    case "UserExecuteProcQuery": dsData = service.UserExecuteProcQuery(DbKind, ConnectString, QueryType, ProcName, dtPara, dsData); break;
                    case "UserExecuteProcSave": dsData = service.UserExecuteProcSave(DbKind, ConnectString, QueryType, ProcName, dtPara, dsData); break;
                    case "UserExecuteQuery": dsData = service.UserExecuteQuery(DbKind, ConnectString, ProcName); break;
                    case "UserExecuteSave": dsData = service.UserExecuteSave(DbKind, ConnectString, ProcName, dsData); break;
                    case "UserExecuteSaveAuto": dsData = service.UserExecuteSaveAuto(DbKind, ConnectString, CmdType, ProcName, dsData); break;
                    case "ToolTest": ToolTestOK = service.ToolTest(); break;
                }
            }
            catch (Exception ex)
            {
                // On failure, anything dsData held before is dropped and replaced by a one-table
                // set describing the exception.
                dsData = new DataSet();
                dsData.Tables.Add(DBResultInfo.MakeResultTable(ex));
            }
            // Reached after both success and failure, so the dialog never stays open after the
            // call.
            Close();
        }
    }
}
