/*
 * Keeps one row of login settings (server, user ID, encrypted password, save-password and
 * auto-login flags) in a static DataSet that is read from and written back to an XML file.
 * LoadConfigFile must run first, because it records the folder and file name that Save writes to
 * and fills the DataSet. The getters read the first row of the first table and return an empty
 * string or false when the table, row or column is absent. Save adds any missing table, columns
 * and row, then overwrites the file.
 */
namespace Rallelix.Framework.Library
{
    public static class UserConfig
    {
        private static string ConfigKey = "UserConfig";

        /// <summary>
        /// Shared by every member; its name becomes the root element of the XML that Save writes.
        /// </summary>
        private static System.Data.DataSet ds = new System.Data.DataSet(ConfigKey);

        private static Library.AES256 crypto = new Library.AES256("YOUR_AES_KEY", "YOUR_AES_IV", System.Text.Encoding.UTF8);

        /// <summary>
        /// Empty until LoadConfigFile sets it, so a Save before any load combines two empty
        /// strings.
        /// </summary>
        private static string BasePath = "";

        private static string ConfigFileName = "";

        private static string DefaultConfigFileName = "User.cfg";

        private static string ServerKey = "server";

        private static string UserIDKey = "userid";

        private static string PasswdKey = "passwd";

        private static string SavePassKey = "savepasswd";

        private static string AutoLoginKey = "autologin";

        public static bool LoadConfigFile()
        {
            return LoadConfigFile(System.Windows.Forms.Application.StartupPath, DefaultConfigFileName);
        }

        public static bool LoadConfigFile(string ConfigFileName)
        {
            return LoadConfigFile(System.Windows.Forms.Application.StartupPath, ConfigFileName);
        }

        public static bool LoadConfigFile(string _BasePath, string _ConfigFileName)
        {
            if (SF.IsNullOrEmpty(_BasePath))
                throw new System.Exception(ConfigKey + " 실행경로가 없습니다.");

            if (SF.IsNullOrEmpty(_ConfigFileName))
                throw new System.Exception(ConfigKey + " 환경설정 파일명이 없습니다.");

            BasePath = _BasePath;
            ConfigFileName = _ConfigFileName;
            string fileName = _BasePath + @"\" + _ConfigFileName;
            bool IsJustViewResetFile = false;
            // If the requested file is missing but Application.cfg exists in the same folder, that
            // file is read once and then deleted. BasePath and ConfigFileName still hold the
            // requested name, so a later Save creates the requested file.
            if (!System.IO.File.Exists(fileName))
            {
                string ResetFileName = "Application.cfg";
                if (System.IO.File.Exists(System.IO.Path.Combine(_BasePath, ResetFileName)) == true)
                {
                    fileName = System.IO.Path.Combine(_BasePath, ResetFileName);
                    IsJustViewResetFile = true;
                }
                else
                {
                    return false;
                }
            }

            // Clear drops rows but keeps tables and columns from an earlier load, so the new XML
            // is read into that existing schema.
            ds.Clear();
            ds.ReadXml(fileName);

            if (IsJustViewResetFile == true)
            {
                System.IO.File.Delete(fileName);
            }

            return true;
        }

        /// <summary>
        /// Only the first row of the first table is ever read or written.
        /// </summary>
        public static System.Data.DataRow GetRow()
        {
            if (ds.Tables.Count == 0)
                return null;
            else if (ds.Tables[0].Rows.Count == 0)
                return null;
            else
                return ds.Tables[0].Rows[0];
        }

        public static bool ExColumn(string cName)
        {
            return ds.Tables.Count == 0 ? false : ds.Tables[0].Columns.Contains(cName);
        }

        public static string GetServer()
        {
            return !(GetRow() != null && ExColumn(ServerKey)) ? "" : string.Format("{0}", GetRow()[ServerKey]);
        }

        public static string GetUserID()
        {
            return !(GetRow() != null && ExColumn(UserIDKey)) ? "" : string.Format("{0}", GetRow()[UserIDKey]);
        }

        public static string GetPasswd()
        {
            // Save always stores an encrypted value, an encrypted empty string when the password
            // was not kept, so this decrypts whatever is stored.
            return !(GetRow() != null && ExColumn(PasswdKey)) ? "" : crypto.Decrypt(string.Format("{0}", GetRow()[PasswdKey]));
        }

        public static bool GetSavePass()
        {
            // Save stores the flag as text in an untyped column, so it is parsed back with
            // bool.Parse, which ignores case.
            return GetRow() != null && ExColumn(SavePassKey) && bool.Parse(GetRow()[SavePassKey].ToString());
        }

        public static bool GetAutoLogin()
        {
            return GetRow() != null && ExColumn(AutoLoginKey) && bool.Parse(GetRow()[AutoLoginKey].ToString());
        }

        public static void Save(string Server, string UserID, string Passwd, bool SavePasswd, bool AutoLogin)
        {
            if (ds.Tables.Count == 0)
            {
                // Tables.Add with no name creates a table with a default name.
                ds.Tables.Add();
            }
            System.Data.DataTable dt = ds.Tables[0];

            if (!dt.Columns.Contains(ServerKey))
            {
                dt.Columns.Add(ServerKey);
            }

            if (!dt.Columns.Contains(UserIDKey))
            {
                dt.Columns.Add(UserIDKey);
            }

            if (!dt.Columns.Contains(PasswdKey))
            {
                dt.Columns.Add(PasswdKey);
            }

            if (!dt.Columns.Contains(SavePassKey))
            {
                dt.Columns.Add(SavePassKey);
            }

            if (!dt.Columns.Contains(AutoLoginKey))
            {
                dt.Columns.Add(AutoLoginKey);
            }

            System.Data.DataRow dr = null;
            if (dt.Rows.Count == 0)
            {
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            else
            {
                dr = dt.Rows[0];
            }
            dr[ServerKey] = Server;
            dr[UserIDKey] = UserID;
            // The plain password is encrypted only when SavePasswd is true; otherwise an empty
            // string is encrypted in its place.
            dr[PasswdKey] = crypto.Encrypt(SavePasswd == true ? Passwd : "");
            dr[SavePassKey] = SavePasswd;
            dr[AutoLoginKey] = AutoLogin;

            // The target folder is created if missing, because WriteXml cannot create it.
            System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(BasePath, ConfigFileName));
            if (!fi.Directory.Exists)
                System.IO.Directory.CreateDirectory(fi.DirectoryName);

            ds.WriteXml(System.IO.Path.Combine(BasePath, ConfigFileName));
        }
    }
}
