using System;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Numeric cell edited by DataGridViewDevNumericBoxEditingControl; the column forwards its
    /// number settings to these members.
    /// </summary>
    public class DataGridViewDevNumericBoxCell : DataGridViewTextBoxCell, IDevCell
    {
        public string BindingField { get; set; }
        public string BindingComponent { get; set; }
        public string BindingPopup { get; set; } = "";
        public string BindingPopupField { get; set; }
        public string AddWhereQuery { get; set; }
        public bool AllowEmpty { get; set; } = true;
        public bool AllowBaseThema { get; set; } = true;
        public int MaxLength { get; set; } = Int16.MaxValue;
        public int DecimalPlaces { get; set; }
        public decimal Increment { get; set; } = 1;
        public decimal Maximum { get; set; } = 999999999999;
        public decimal Minimum { get; set; }
        public bool ThousandsSeparator { get; set; } = true;
        public bool Hexadecimal { get; set; }
        public LeftRightAlignment UpDownAlign { get; set; } = LeftRightAlignment.Left;

        public object EditValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewDevNumericBoxEditingControl); }
        }

        public override object Clone()
        {
            DataGridViewDevNumericBoxCell c = (DataGridViewDevNumericBoxCell)base.Clone();
            c.BindingField = BindingField; c.BindingComponent = BindingComponent; c.BindingPopup = BindingPopup;
            c.BindingPopupField = BindingPopupField; c.AddWhereQuery = AddWhereQuery; c.AllowEmpty = AllowEmpty;
            c.AllowBaseThema = AllowBaseThema; c.MaxLength = MaxLength; c.DecimalPlaces = DecimalPlaces;
            c.Increment = Increment; c.Maximum = Maximum; c.Minimum = Minimum; c.ThousandsSeparator = ThousandsSeparator;
            c.Hexadecimal = Hexadecimal; c.UpDownAlign = UpDownAlign;
            return c;
        }

        /// <summary>
        /// The editor hands back its decimal Value as the formatted value, which is the cell's value.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            if (formattedValue is decimal) return formattedValue;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        /// <summary>
        /// The editor takes the cell's number; an empty cell starts at Minimum. The text box
        /// cell's own initialization is not run: it would put its text box in place of this editor.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            DataGridViewDevNumericBoxEditingControl box = DataGridView.EditingControl as DataGridViewDevNumericBoxEditingControl;
            if (box == null) return;
            box.EditingControlDataGridView = DataGridView;
            box.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            object v = GetValue(rowIndex);
            box.Value = SF.IsNullOrEmpty(v) ? Minimum : Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(v)));
        }
    }
}
