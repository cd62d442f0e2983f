/*
 * Acts as the editor a DataGridView hosts while a date cell is edited.
 * ApplyCellStyleToEditingControl copies the current cell's picker settings onto the control. Value
 * changes flag the edit and mark the grid's current cell dirty so the grid reads the value back
 * through the formatted-value members.
 */
using System;
using System.Windows.Forms;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Grid cell editor for DataGridViewDevDateTimeBoxCell: a DateTimePicker that takes its format
    /// from the cell.
    /// </summary>
    public class DataGridViewDevDateTimeBoxEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            // The text uses CustomFormat whenever it is set, even if Format is not Custom. When
            // CustomFormat is null, the "d" short-date pattern is used.
            get { return this.Value.ToString(this.CustomFormat ?? "d"); }
            set
            {
                DateTime val;
                // A value that is not a string, or does not parse as a date, is ignored and leaves
                // Value unchanged.
                if (value is string && DateTime.TryParse((string)value, out val)) this.Value = val;
            }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // Picker settings come from the grid's current cell. If that cell is another type,
            // only the font is applied.
            DataGridViewDevDateTimeBoxCell cell = dataGridView.CurrentCell as DataGridViewDevDateTimeBoxCell;
            if (cell != null)
            {
                this.Format = cell.DisplayType;
                this.CustomFormat = cell.CustomFormat;
                this.ShowCheckBox = cell.ShowCheckBox;
                this.ShowUpDown = cell.ShowUpDown;
                this.DropDownAlign = cell.DropDownAlign;
                this.MinDate = cell.MinDate;
                this.MaxDate = cell.MaxDate;
                this.Checked = cell.Checked;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // The picker keeps the arrow keys, Home and End for moving within the date. Every
            // other key is left to the grid.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return false;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        /// <summary>
        /// A picked date marks the cell dirty so the grid commits it.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            valueChanged = true;
            // Without this notification the grid would not treat the cell as changed and would not
            // commit the picked date.
            if (dataGridView != null) dataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
