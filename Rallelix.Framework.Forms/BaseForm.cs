using System;
using System.Data;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Forms
{
    /// <summary>
    /// Base of every screen: the browser that holds it, its toolbar flags and the service it talks
    /// to when no browser holds it.
    /// </summary>
    public class BaseForm : Form, IDevForm, IServiceChanger
    {
        public WebServiceBusiness ServiceBusiness = null;
        public bool IsFormClosing = false;
        /// <summary>
        /// Binding data sources loaded so far, a table a name and where clause.
        /// </summary>
        public DataSet ComponentData = null;
        /// <summary>
        /// The signed-in user's row, kept by Login.
        /// </summary>
        public DataTable SessionInfo = null;
        public string ServiceName = "";
        public string UserID = "";

        #region IDevForm
        public IBrowser Browser { get; set; }
        public bool ButtonQuery { get; set; }
        public bool ButtonNew { get; set; }
        public bool ButtonAdd { get; set; }
        public bool ButtonSave { get; set; }
        public bool ButtonDelete { get; set; }
        public bool ButtonPreview { get; set; }
        public bool ButtonPrint { get; set; }
        public bool ButtonHelp { get; set; }

        public virtual void ClickQuery() { }
        public virtual void ClickNew() { }
        public virtual void ClickAdd() { }
        public virtual void ClickSave() { }
        public virtual void ClickDelete() { }
        public virtual void ClickPreview() { }
        public virtual void ClickPrint() { }
        public virtual void ClickHelp() { }
        #endregion

        #region Service
        public void SetService(string _Name, string _Domain, string _VitualPath)
        {
            ServiceChange(_Name, _Domain, _VitualPath);
        }

        public bool ServiceChange(string _Name, string _Domain, string _VitualPath)
        {
            ServiceName = _Name;
            ServiceBusiness = new WebServiceBusiness(_Domain, _VitualPath);
            return true;
        }

        /// <summary>
        /// Asks the service whether it and its database answer; a failure is shown to the user.
        /// </summary>
        public bool ServiceTest()
        {
            try
            {
                if (ServiceBusiness != null && ServiceBusiness.ToolTest()) return true;
                MessageBox.Show("서버에 접속할 수 없습니다.", "Service Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("서버에 접속할 수 없습니다.\n" + ex.Message, "Service Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Signs in; a result with rows keeps the user's row as the session.
        /// </summary>
        public DBResultInfo Login(string _UserID, string _Password)
        {
            DataSet ds = ServiceBusiness.Login(_UserID, _Password);
            DBResultInfo result = DBResultInfo.GetDBResultInfo(ref ds);
            if (result != null && result.OK && result.ResultRow > 0) SessionInfo = result.Data.Tables[0];
            return result;
        }

        public string GetSessionInfo(string Name)
        {
            if (Browser != null) return Browser.GetSessionInfo(Name);
            if (SessionInfo == null || SessionInfo.Rows.Count == 0 || !SessionInfo.Columns.Contains(Name)) return "";
            return SessionInfo.Rows[0][Name].ToString();
        }
        #endregion

        #region Component data
        public void ComponentInfoAndDataLoad()
        {
            ComponentData = new DataSet("ComponentData");
        }

        public DataTable GetBindingDataSource(string Name, string AddWhereQuery)
        {
            if (ServiceBusiness == null) return null;
            if (ComponentData == null) ComponentInfoAndDataLoad();
            string key = Name + "|" + AddWhereQuery;
            if (!ComponentData.Tables.Contains(key))
            {
                DataTable dt = ServiceBusiness.GetBindingDataSource(Name, AddWhereQuery);
                if (dt == null) return null;
                dt.TableName = key;
                ComponentData.Tables.Add(dt);
            }
            return ComponentData.Tables[key].Copy();
        }
        #endregion

        /// <summary>
        /// Data sent to this screen by another through the browser's FormTransData.
        /// </summary>
        public virtual void ReceiveTransData(string action, object[] param)
        {
        }
    }
}
