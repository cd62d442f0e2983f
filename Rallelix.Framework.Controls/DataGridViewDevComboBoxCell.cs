using System;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Combo cell of DataGridViewDevComboBoxColumn.
    /// </summary>
    public class DataGridViewDevComboBoxCell : DataGridViewComboBoxCell, IDevCell
    {
        public string BindingField { get; set; }
        public string BindingComponent { get; set; }
        public string BindingPopup { get; set; } = "";
        public string BindingPopupField { get; set; }
        public string AddWhereQuery { get; set; }
        public bool AllowEmpty { get; set; } = true;
        public bool AllowBaseThema { get; set; } = true;
        public int MaxLength { get; set; } = Int16.MaxValue;
        public bool AddBlankLine { get; set; } = true;

        public object EditValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        public override object Clone()
        {
            DataGridViewDevComboBoxCell c = (DataGridViewDevComboBoxCell)base.Clone();
            c.BindingField = BindingField; c.BindingComponent = BindingComponent; c.BindingPopup = BindingPopup;
            c.BindingPopupField = BindingPopupField; c.AddWhereQuery = AddWhereQuery; c.AllowEmpty = AllowEmpty;
            c.AllowBaseThema = AllowBaseThema; c.MaxLength = MaxLength; c.AddBlankLine = AddBlankLine;
            return c;
        }

        /// <summary>
        /// The shown text of a code: DisplayMember of the DataSource row whose ValueMember matches
        /// (Mono's combo cell shows the code itself).
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            object name = Find(ValueMember, DisplayMember, value);
            if (name != null) return name.ToString();
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// The code of a picked name (Mono's combo cell hands back the shown text unparsed).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            return Find(DisplayMember, ValueMember, formattedValue) ?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        /// <summary>
        /// The editor opens on the cell's shown item (Mono's combo cell fills it from DataSource but
        /// selects nothing).
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox box = DataGridView.EditingControl as ComboBox;
            if (box != null) box.SelectedIndex = box.FindStringExact(string.Format("{0}", initialFormattedValue));
        }

        /// <summary>
        /// The 'to' column of the DataSource row whose 'from' column shows as the value, or null.
        /// </summary>
        private object Find(string from, string to, object value)
        {
            System.Data.DataTable dt = DataSource as System.Data.DataTable;
            if (dt != null && dt.Columns.Contains(from) && dt.Columns.Contains(to))
                foreach (System.Data.DataRow row in dt.Rows)
                    if (string.Format("{0}", row[from]) == string.Format("{0}", value)) return row[to];
            return null;
        }
    }
}
