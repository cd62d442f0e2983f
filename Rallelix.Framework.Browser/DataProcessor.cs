/*
 * Runs each database request behind a modal DataProcessForm that is owned by the parent browser
 * window, and hands the caller's DataSet back through a ref parameter. Every public method follows
 * the same steps: build the form with a message and the three stored strings, keep it on screen
 * when the parent is minimized, set the owner, set the request fields, call ShowDialog, copy
 * dsData back, and dispose the form. The older methods set only the fields they need. The Tool and
 * User methods go through the private Execute instead, which sets every field. The only state
 * shared between calls is the parent and the strings fixed at construction.
 */
using System.Data;

using Rallelix.Framework.Library;

namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// Each call creates and disposes its own form, so one instance can serve calls one after
    /// another with nothing carried over except the fields below.
    /// </summary>
    public class DataProcessor
    {
        /// <summary>
        /// Each call reads this for Location and casts it to Main for the owner. A null parent is
        /// not caught here; it throws on the first Location read, after the form has already been
        /// built.
        /// </summary>
        private IBrowser _Parent = null;
        /// <summary>
        /// _Name, _Domain and _VirtualPath are passed unchanged to every DataProcessForm
        /// constructor and are not read anywhere else in this class.
        /// </summary>
        protected string _Name = "";
        protected string _Domain = "";
        protected string _VirtualPath = "";

        /// <summary>
        /// These are protected and not readonly, so a subclass may reassign them. Each method reads
        /// the current value when it builds its form, so a change affects only later dialogs.
        /// </summary>
        protected string QueryMessage = "조회중입니다.";
        protected string SaveMessage = "저장중입니다.";
        protected string ProcessMessage = "처리중입니다.";

        /// <summary>
        /// Stores the arguments without checking them, so a bad parent or empty strings surface
        /// only when a method runs.
        /// </summary>
        public DataProcessor(IBrowser _Parent, string _Name, string _Domain, string _VirtualPath)
        {
            this._Parent = _Parent;
            this._Name = _Name;
            this._Domain = _Domain;
            this._VirtualPath = _VirtualPath;
        }

        /// <summary>
        /// Each Execute method builds a fresh modal DataProcessForm and differs only in the
        /// message, the ExecuteName tag and the fields it sets. Fields left unset keep the form's
        /// own defaults.
        /// </summary>
        public void ExecuteProcQuery(string _QueryType
            , string _ProcName
            , DataTable _dtPara
            , ref DataSet _dsData)
        {
            // The form is constructed before the parent's location is checked, so the minimized
            // case only changes where an already built form will appear.
            DataProcessForm dataProcessForm = new DataProcessForm(QueryMessage, _Name, _Domain, _VirtualPath);

            // -32000 is the X position Windows reports for a minimized window. Centering on such a
            // parent would put the dialog off screen, so it is placed at the parent's location by
            // hand. The same check appears in every method below.
            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            // This cast throws InvalidCastException unless the IBrowser given to the constructor
            // is a Main.
            dataProcessForm.Owner = (Main)_Parent;

            // ExecuteName is a plain string equal to the calling method's name. A misspelled tag
            // still compiles.
            dataProcessForm.ExecuteName = "ExecuteProcQuery";
            dataProcessForm.QueryType = _QueryType;
            dataProcessForm.ProcName = _ProcName;
            dataProcessForm.dtPara = _dtPara;
            // The form receives the caller's current reference, which may be null, before the
            // dialog opens.
            dataProcessForm.dsData = _dsData;

            // ShowDialog blocks until the dialog closes, so dsData is read back only after the
            // work is done.
            dataProcessForm.ShowDialog();

            // The caller's DataSet reference is replaced with whatever the form holds after
            // closing. That may be a different object, or null, rather than the one passed in.
            _dsData = dataProcessForm.dsData;

            // Dispose runs only on the normal path. An exception from ShowDialog or the read-back
            // reaches the caller first, because there is no try/finally.
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// Matches ExecuteProcQuery except for SaveMessage and its own tag.
        /// </summary>
        public void ExecuteProcSave(string _QueryType
            , string _ProcName
            , DataTable _dtPara
            , ref DataSet _dsData)
        {
            DataProcessForm dataProcessForm = new DataProcessForm(SaveMessage, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "ExecuteProcSave";
            dataProcessForm.QueryType = _QueryType;
            dataProcessForm.ProcName = _ProcName;
            dataProcessForm.dtPara = _dtPara;
            dataProcessForm.dsData = _dsData;

            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;

            dataProcessForm.Dispose();
        }

        /// <summary>
        /// Here the raw query text goes into ProcName, since the form has no separate query field.
        /// </summary>
        public void ExecuteQuery(string _Query
            , ref DataSet _dsData)
        {
            DataProcessForm dataProcessForm = new DataProcessForm(QueryMessage, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "ExecuteQuery";
            dataProcessForm.ProcName = _Query;
            dataProcessForm.dsData = _dsData;
            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// Matches ExecuteQuery except for SaveMessage and its tag. The statement still travels in
        /// ProcName.
        /// </summary>
        public void ExecuteSave(string _Query
            , ref DataSet _dsData)
        {
            DataProcessForm dataProcessForm = new DataProcessForm(SaveMessage, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }
            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "ExecuteSave";
            dataProcessForm.ProcName = _Query;
            dataProcessForm.dsData = _dsData;
            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// Sends a CommandType in place of the QueryType string and passes no parameter table.
        /// </summary>
        public void ExecuteSaveAuto(CommandType _CmdType
            , string _ProcName
            , ref DataSet _dsData)
        {
            // The automatic save variants prefix the normal save message instead of using their
            // own text.
            DataProcessForm dataProcessForm = new DataProcessForm("자동 " + SaveMessage, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "ExecuteSaveAuto";
            // CmdType is set only by the two SaveAuto methods. Execute below never sets it.
            dataProcessForm.CmdType = _CmdType;
            dataProcessForm.ProcName = _ProcName;
            dataProcessForm.dsData = _dsData;
            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// This runs against the caller's DBKind and connection string rather than the form's
        /// default connection.
        /// </summary>
        public void UserExecuteQuery(DBKind _DbKind, string _ConnectionString
            , string _Query
            , ref DataSet _dsData)
        {
            DataProcessForm dataProcessForm = new DataProcessForm(QueryMessage, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "UserExecuteQuery";
            dataProcessForm.DbKind = _DbKind;
            dataProcessForm.ConnectString = _ConnectionString;
            dataProcessForm.ProcName = _Query;
            dataProcessForm.dsData = _dsData;
            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// Combines the CmdType field of ExecuteSaveAuto with the caller-supplied DBKind and
        /// connection string used by UserExecuteQuery.
        /// </summary>
        public void UserExecuteSaveAuto(DBKind _DbKind, string _ConnectionString
            , CommandType _CmdType
            , string _ProcName
            , ref DataSet _dsData)
        {
            DataProcessForm dataProcessForm = new DataProcessForm("자동 " + SaveMessage, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }
            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "UserExecuteSaveAuto";
            dataProcessForm.DbKind = _DbKind;
            dataProcessForm.ConnectString = _ConnectionString;
            dataProcessForm.CmdType = _CmdType;
            dataProcessForm.ProcName = _ProcName;
            dataProcessForm.dsData = _dsData;
            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// Both Tool methods fix the database kind to DBKind.MySQL and pass an empty string as the
        /// connection string. The caller cannot choose either.
        /// </summary>
        public void ToolExecuteProcQuery(string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            Execute(QueryMessage, "ToolExecuteProcQuery", DBKind.MySQL, "", _QueryType, _ProcName, _dtPara, ref _dsData);
        }

        public void ToolExecuteProcSave(string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            Execute(SaveMessage, "ToolExecuteProcSave", DBKind.MySQL, "", _QueryType, _ProcName, _dtPara, ref _dsData);
        }

        /// <summary>
        /// The two User procedure methods forward the caller's DbKind and connection string
        /// unchanged, along with the query type, procedure name and parameter table.
        /// </summary>
        public void UserExecuteProcQuery(DBKind _DbKind, string _ConnectionString, string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            Execute(QueryMessage, "UserExecuteProcQuery", _DbKind, _ConnectionString, _QueryType, _ProcName, _dtPara, ref _dsData);
        }

        public void UserExecuteProcSave(DBKind _DbKind, string _ConnectionString, string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            Execute(SaveMessage, "UserExecuteProcSave", _DbKind, _ConnectionString, _QueryType, _ProcName, _dtPara, ref _dsData);
        }

        /// <summary>
        /// Sends an empty QueryType and a null parameter table, so the only request data is the
        /// statement text in ProcName.
        /// </summary>
        public void UserExecuteSave(DBKind _DbKind, string _ConnectionString, string _Query, ref DataSet _dsData)
        {
            Execute(SaveMessage, "UserExecuteSave", _DbKind, _ConnectionString, "", _Query, null, ref _dsData);
        }

        /// <summary>
        /// The same dialog run as the methods above, for the tool database and User calls.
        /// </summary>
        private void Execute(string _Message, string _ExecuteName, DBKind _DbKind, string _ConnectionString, string _QueryType, string _ProcName, DataTable _dtPara, ref DataSet _dsData)
        {
            // Unlike the public methods above, this sets all seven request fields on every call.
            // Values a caller does not use therefore reach the form as "" or null instead of the
            // form's own defaults. For example, UserExecuteSave arrives with QueryType "" and
            // dtPara null.
            DataProcessForm dataProcessForm = new DataProcessForm(_Message, _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = _ExecuteName;
            dataProcessForm.DbKind = _DbKind;
            dataProcessForm.ConnectString = _ConnectionString;
            dataProcessForm.QueryType = _QueryType;
            dataProcessForm.ProcName = _ProcName;
            dataProcessForm.dtPara = _dtPara;
            dataProcessForm.dsData = _dsData;
            dataProcessForm.ShowDialog();

            _dsData = dataProcessForm.dsData;
            dataProcessForm.Dispose();
        }

        /// <summary>
        /// This returns the form's ToolTestOK flag as it stands after the dialog closes.
        /// </summary>
        public bool ToolTest()
        {
            // Uses its own connection message and sets no request fields. Only the ToolTest tag
            // tells this run apart.
            DataProcessForm dataProcessForm = new DataProcessForm("서버에 접속중입니다.", _Name, _Domain, _VirtualPath);

            if (_Parent.Location.X == -32000)
            {
                dataProcessForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                dataProcessForm.Location = _Parent.Location;
            }

            dataProcessForm.Owner = (Main)_Parent;

            dataProcessForm.ExecuteName = "ToolTest";
            dataProcessForm.ShowDialog();

            // The flag is copied before Dispose, so the return value does not depend on reading
            // the disposed form.
            bool toolTestOK = dataProcessForm.ToolTestOK;
            dataProcessForm.Dispose();
            return toolTestOK;
        }
    }
}
