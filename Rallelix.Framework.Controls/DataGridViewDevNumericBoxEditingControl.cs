/*
 * Provides the NumericUpDown that a DataGridView shows while a numeric cell is being edited. The
 * grid assigns EditingControlDataGridView and the row index. ApplyCellStyleToEditingControl then
 * copies the font, alignment and number settings from the current DataGridViewDevNumericBoxCell.
 * The grid reads the edited value back through GetEditingControlFormattedValue, and typing reaches
 * the grid through OnTextChanged.
 */
namespace Rallelix.Framework.Controls
{
    #region ?ㅻ쾭濡쒕뵫?듭븵?μ떠??
    using System.Drawing;
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Rallelix.Framework.Library;
    #endregion

    public class DataGridViewDevNumericBoxEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        /// <summary>
        /// The hosting grid, assigned through EditingControlDataGridView.
        /// ApplyCellStyleToEditingControl dereferences it, so it must be set before styles are
        /// applied.
        /// </summary>
        private DataGridView dataGridView;
        /// <summary>
        /// Set to true on every text change. The grid can read and reset it through
        /// EditingControlValueChanged.
        /// </summary>
        private bool valueChanged;
        private int rowIndex;

        public DataGridViewDevNumericBoxEditingControl()
        {
            this.SetDefault();
        }
        private void SetDefault()
        {
        }
        #region NumericUpDown

        #region IDataGridViewEditingControl Members

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        /// <summary>
        /// The getter returns the decimal Value, not text. GetEditingControlFormattedValue returns
        /// the same object. The typed text is parsed first (Mono parses it only after a key press).
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                this.ValidateEditText();
                return this.Value;
            }
            set
            {
                // Only a string that parses as a decimal in the current culture is applied; any
                // other value leaves Value as it is. A parsed number outside Minimum..Maximum
                // makes the NumericUpDown Value setter throw ArgumentOutOfRangeException.
                decimal parsed;
                if (value is string && decimal.TryParse((string)value, out parsed)) this.Value = parsed;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }
         public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The font is always applied. Alignment and number settings are applied only when the
        /// grid's current cell is a DataGridViewDevNumericBoxCell. Any Left alignment maps to Left
        /// and any Center alignment to Center. Right alignments, and values such as NotSet, map to
        /// Right.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            DataGridViewDevNumericBoxCell cell = dataGridView.CurrentCell as DataGridViewDevNumericBoxCell;
            if (cell != null)
            {
                if (cell.Style.Alignment == DataGridViewContentAlignment.TopLeft || cell.Style.Alignment == DataGridViewContentAlignment.MiddleLeft ||
                    cell.Style.Alignment == DataGridViewContentAlignment.BottomLeft) this.TextAlign = HorizontalAlignment.Left;
                else if (cell.Style.Alignment == DataGridViewContentAlignment.TopCenter || cell.Style.Alignment == DataGridViewContentAlignment.MiddleCenter ||
                    cell.Style.Alignment == DataGridViewContentAlignment.BottomCenter) this.TextAlign = HorizontalAlignment.Center;
                else if (cell.Style.Alignment == DataGridViewContentAlignment.TopRight || cell.Style.Alignment == DataGridViewContentAlignment.MiddleRight ||
                    cell.Style.Alignment == DataGridViewContentAlignment.BottomRight) this.TextAlign = HorizontalAlignment.Right;
                else this.TextAlign = HorizontalAlignment.Right;

                // These settings are copied from the cell each time styling is applied, so the
                // same control can serve cells that have different ranges and decimal places.
                this.DecimalPlaces = cell.DecimalPlaces;
                this.Increment = cell.Increment;
                this.Maximum = cell.Maximum;
                this.Minimum = cell.Minimum;
                this.ThousandsSeparator = cell.ThousandsSeparator;
                this.Hexadecimal = cell.Hexadecimal;
                this.UpDownAlign = cell.UpDownAlign;
            }
        
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode removes modifiers, so Shift+Left is kept as well. The
            // arrow keys, Home and End stay in the control; every other key, such as Tab or Enter,
            // goes to the grid. The grid's own preference is not consulted.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Down:
                case Keys.Up:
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

        #endregion
        #endregion

        /// <summary>
        /// Any text change marks the cell as edited and tells the grid that the current cell is
        /// dirty, so the value is committed when editing ends.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            EditingControlValueChanged = true;
            if (dataGridView != null) dataGridView.NotifyCurrentCellDirty(true);
            
        }
    }
}
