/*
 * Keeps a list of menu IDs in a static DataSet that is read from and written to an XML file, using
 * only its first table and a MenuID column. LoadConfigFile should run first, because it records
 * the base path and file name that Add, Remove and RemoveAll later write back to. GetRows and
 * ExColumn let readers test for a missing table, column or rows before GetMenuIDList collects the
 * non-empty IDs. Add creates the table and column on demand and skips IDs already present. Each
 * change rewrites the whole file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// 자동실행 메뉴 관리 Object
    /// </summary>
    public static class AutoStartConfig
    {

        private static string ConfigKey = "AutoStartConfig";
        /// <summary>
        /// Shared by every method for the life of the process, so a later load replaces what an
        /// earlier one read.
        /// </summary>
        private static DataSet ds = new DataSet(ConfigKey);
        /// <summary>
        /// Set by the last LoadConfigFile call and reused by every write, so writes go to whichever
        /// file was loaded last.
        /// </summary>
        private static string BasePath = "";
        private static string ConfigFileName = "";
        private static string DefaultConfigFileName = "AutoStart.cfg";
        private static string MenuIDKey = "MenuID";

        /// <summary>
        /// 환경설정 파일읽기
        /// </summary>
        public static bool LoadConfigFile()
        {
            // Resolves to AutoStart.cfg in the application's startup folder.
            return LoadConfigFile(Application.StartupPath, DefaultConfigFileName);
        }

        /// <summary>
        /// 환경설정 파일읽기
        /// </summary>
        public static bool LoadConfigFile(string ConfigFileName)
        {
            return LoadConfigFile(Application.StartupPath, ConfigFileName);
        }
        
        /// <summary>
        /// 환경설정 파일읽기
        /// </summary>
        public static bool LoadConfigFile(string _BasePath, string _ConfigFileName)
        {
            /// 파라미터 체크
            if (SF.IsNullOrEmpty(_BasePath))
                throw new Exception(ConfigKey + " 실행경로가 없습니다.");

            if (SF.IsNullOrEmpty(_ConfigFileName))
                throw new Exception(ConfigKey + " 환경설정 파일명이 없습니다.");

            BasePath = _BasePath;
            ConfigFileName = _ConfigFileName;

            // Joined with a literal backslash, e.g. base C:\App and name AutoStart.cfg give
            // C:\App\AutoStart.cfg, while the write methods build the same path with Path.Combine.
            string CfgFileName = _BasePath + @"\" + _ConfigFileName;

            // Clearing first keeps rows from an earlier load from mixing with the new file, or
            // from being written into it when it does not exist yet.
            ds.Clear();

            /// 파일이 없을 경우에는 False
            if (!File.Exists(CfgFileName))
            {
                // The paths are already stored and the set is empty, so a following Add creates
                // the table and writes a new file at this path.
                return false;
            }

            ds.ReadXml(CfgFileName);

            return true;
        }

        public static DataRowCollection GetRows()
        {
            // Returns null both when there is no table and when the table has no rows, so callers
            // test for null instead of Count.
            if (ds.Tables.Count == 0)
                return null;
            else if (ds.Tables[0].Rows.Count == 0)
                return null;
            else
                return ds.Tables[0].Rows;
        }

        public static bool ExColumn(string cName)
        {
            if (ds.Tables.Count == 0)
                return false;

            return ds.Tables[0].Columns.Contains(cName);
        }

        /// <summary>
        /// 자동실행 목록 가져오기
        /// </summary>
        public static List<String> GetMenuIDList()
        {
            List<String> strList = new List<String>();

            if (GetRows() == null || !ExColumn(MenuIDKey))
                return strList;

            foreach (DataRow dr in GetRows())
            {
                // Formatting turns a DBNull cell into an empty string, so rows without a MenuID
                // value are skipped by the check below.
                string strMenuID = string.Format("{0}", dr[MenuIDKey]);
                if (!SF.IsNullOrEmpty(strMenuID))
                {
                    strList.Add(strMenuID);
                }
            }

            return strList;
        }

        /// <summary>
        /// Menu 삭제
        /// </summary>
        /// <param name="MenuID"></param>
        public static void Remove(string MenuID)
        {
            if (ds.Tables.Count == 0)
                return;

            DataTable dt = ds.Tables[0];

            if (dt.Rows.Count == 0)
                return;

            // Walks backwards so RemoveAt does not shift rows that are not yet visited, which
            // removes every matching duplicate.
            for (int inx = dt.Rows.Count - 1; inx >= 0; inx--)
            {
                string OneMenuID = string.Format("{0}", dt.Rows[inx][MenuIDKey]);
                if (OneMenuID == MenuID)
                {
                    dt.Rows.RemoveAt(inx);
                }
            }

            // Marks the remaining rows unchanged before the file is rewritten, even when no row
            // matched.
            ds.AcceptChanges();
            ds.WriteXml(Path.Combine(BasePath,ConfigFileName));
        }


        public static void RemoveAll()
        {
            if (ds.Tables.Count == 0)
                return;

            DataTable dt = ds.Tables[0];

            if (dt.Rows.Count == 0)
                return;

            for (int inx = dt.Rows.Count - 1; inx >= 0; inx--)
            {
                dt.Rows.RemoveAt(inx);
            }

            ds.AcceptChanges();
            ds.WriteXml(Path.Combine(BasePath, ConfigFileName));
        }

        /// <summary>
        /// Menu 추가
        /// </summary>
        /// <param name="MenuID"></param>
        public static void Add(string MenuID)
        {
            if (ds.Tables.Count == 0)
            {
                ds.Tables.Add();
            }

            DataTable dt = ds.Tables[0];

            if (!dt.Columns.Contains(MenuIDKey))
            {
                dt.Columns.Add(MenuIDKey);
            }

            // Exact, case-sensitive comparison: if the ID is already stored, Add returns without
            // touching the file.
            for (int inx = 0; inx < dt.Rows.Count; inx++)
            {
                string OneMenuID = string.Format("{0}", dt.Rows[inx][MenuIDKey]);
                if (OneMenuID == MenuID)
                {
                    return;
                }
            }

            DataRow newDr = dt.NewRow();
            dt.Rows.Add(newDr);
            newDr[MenuIDKey] = MenuID;

            FileInfo info = new FileInfo(Path.Combine(BasePath, ConfigFileName));

            // Creates a missing folder so that WriteXml can create the file in it.
            if (!info.Directory.Exists)
                Directory.CreateDirectory(info.DirectoryName);

            ds.WriteXml(Path.Combine(BasePath, ConfigFileName));
        }
    }
}
