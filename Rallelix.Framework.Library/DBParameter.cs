using System;
using System.Data;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// Procedure parameter table: one row a parameter, as (name, "@" + name, type, size, value).
    /// </summary>
    public static class DBParameter
    {
        public static DataTable MakeDefaultTable()
        {
            DataTable dt = new DataTable("Parameter");
            dt.Columns.Add("FieldName", typeof(string));
            dt.Columns.Add("ParaName", typeof(string));
            dt.Columns.Add("FieldType", typeof(Type));
            dt.Columns.Add("FieldSize", typeof(int));
            dt.Columns.Add("FieldValue", typeof(object));
            return dt;
        }

        public static void Add(ref DataTable dtPara, string Name, Type FieldType, int Size, object Value)
        {
            if (dtPara == null || dtPara.Columns.Count == 0) dtPara = MakeDefaultTable();
            dtPara.Rows.Add(Name, "@" + Name, FieldType, Size, Value);
        }

        /// <summary>
        /// Adds the signed-in user as the UserID parameter.
        /// </summary>
        public static void AddUserInfo(ref DataTable dtPara, string UserID)
        {
            Add(ref dtPara, "UserID", typeof(string), 20, UserID);
        }
    }
}
