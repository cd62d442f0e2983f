/*
 * Carries one item as a code, a name, a string value, a SqlDbType and a numeric size, all set by
 * the constructor. Afterwards only the value can change, and the other four stay read-only.
 */
using System;
using System.Data;

namespace Rallelix.Framework.Library
{
    public class ItemInfo
    {
        /// <summary>
        /// These initial values are always replaced by the only constructor, even by null when null
        /// is passed in.
        /// </summary>
        private string itemCode = "";
        private string itemName = "";
        private string itemValue = "";
        private SqlDbType itemType = SqlDbType.VarChar;
        private double itemSize = 0;

        public ItemInfo(string Code, string Name, string Value, SqlDbType Type, double Size)
        {
            this.itemCode = Code;
            this.itemName = Name;
            this.itemValue = Value;
            this.itemType = Type;
            this.itemSize = Size;
        }

        public string ItemCode
        {
            get { return itemCode; }
        }

        public string ItemName
        {
            get { return itemName; }
        }

        public string ItemValue
        {
            get { return itemValue; }
            // The only setter, so a caller can update the value while code, name, type and size
            // stay fixed.
            set { itemValue = value; }
        }

        public SqlDbType ItemType
        {
            get { return itemType; }
        }

        public double ItemSize
        {
            get { return itemSize; }
        }
    }
}
