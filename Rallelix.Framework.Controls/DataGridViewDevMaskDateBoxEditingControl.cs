/*
 * Provides the cell editor for a DataGridView date column: a masked text box holding eight digits
 * in year, month, day order, plus a MonthCalendar that opens on double-click. The grid hands the
 * control its DataGridView and row index through the IDataGridViewEditingControl members. The
 * double-click handler uses both, together with the grid's current cell, to place the calendar on
 * the form. Picking a date writes the digits into Text and hides the calendar. Every Text change,
 * typed or picked, goes through OnTextChanged, which flags the value as changed and marks the
 * grid's current cell dirty.
 */
using System;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    public class DataGridViewDevMaskDateBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;
        /// <summary>
        /// Each editing control owns one calendar, which has no parent until a double-click
        /// attaches it to the grid's form and places it at the cell.
        /// </summary>
        private MonthCalendar ctlCalendar = new MonthCalendar();

        public DataGridViewDevMaskDateBoxEditingControl()
        {
            this.SetDefault();
        }

        private void SetDefault()
        {
            this.Mask = "0000-00-00";
            this.MaxLength = 8;
            this.ValidatingType = typeof(DateTime);
            // With prompts and literals excluded, Text reads back as the bare digits without
            // dashes, and that is the value EditingControlFormattedValue hands to the grid.
            this.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            this.InsertKeyMode = InsertKeyMode.Overwrite;

            this.DoubleClick += DataGridViewDevMaskDateBoxEditingControl_DoubleClick;
            ctlCalendar.LostFocus += ctlCalendar_LostFocus;
            ctlCalendar.DateSelected += CtlCalendar_DateSelected;
            ctlCalendar.Show();
        }

        private void CtlCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The eight digits fill the 0000-00-00 mask in year, month, day order, whatever the
            // current culture.
            this.Text = e.Start.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            // The mask is set again so the field keeps the 0000-00-00 layout after Text is
            // replaced; only when it differs, as Mono clears the text even for the same mask.
            if (Mask != "0000-00-00") Mask = "0000-00-00";
            // Hides the calendar right after a pick by reusing the lost-focus handler, which does
            // not read its null arguments.
            ctlCalendar_LostFocus(null, null);
        }

        private void ctlCalendar_LostFocus(object sender, EventArgs e)
        {
            ctlCalendar.Hide();
            ctlCalendar.Visible = false;
            ctlCalendar.SendToBack();
        }

        private void DataGridViewDevMaskDateBoxEditingControl_DoubleClick(object sender, EventArgs e)
        {
            // Read-only cells never open the calendar.
            if (this.ReadOnly == true) return;

            ctlCalendar.Parent = this.dataGridView.FindForm();

            ctlCalendar.Left = this.Location.X;
            ctlCalendar.Top = this.Location.Y;

            Control ctlParent = this.dataGridView;

            // Each ancestor's Location is added until the walk reaches a control whose type equals
            // the form's type, or one with no parent. When it stops at the form, the form's own
            // Location is left out, as the calendar's Left and Top are measured inside the form.
            while (ctlParent.GetType() != this.dataGridView.FindForm().GetType()) //끝에 다다를때까지 계속한다.
            {
                ctlCalendar.Left += ctlParent.Location.X;
                ctlCalendar.Top += ctlParent.Location.Y;
                if (ctlParent.Parent == null) break;
                ctlParent = ctlParent.Parent; //끝이 아닌이상 부모로 이동
            }


            if (this.dataGridView.RowHeadersVisible == true)
                ctlCalendar.Left += this.dataGridView.RowHeadersWidth;

            if (this.dataGridView.ColumnHeadersVisible == true)
                ctlCalendar.Top += this.dataGridView.ColumnHeadersHeight;

            // The current row is included, so Top ends at the row's bottom edge and the calendar
            // opens just below the cell. For example, with first shown row 3, current row 5 and
            // visible rows 22 pixels high, 66 is added. Hidden rows take no space and are skipped.
            for (int i = this.dataGridView.FirstDisplayedScrollingRowIndex; i <= this.rowIndex; i++)
            {
                if (this.dataGridView.Rows[i].Visible == true)
                    ctlCalendar.Top += this.dataGridView.Rows[i].Height;
            }

            // The current column is excluded, so Left stops at the cell's left edge rather than
            // its right.
            for (int i = this.dataGridView.FirstDisplayedScrollingColumnIndex; i < this.dataGridView.CurrentCell.ColumnIndex; i++)
            {
                if (this.dataGridView.Columns[i].Visible == true)
                    ctlCalendar.Left += this.dataGridView.Columns[i].Width;
            }

            ctlCalendar.ShowToday = true;
            ctlCalendar.Visible = true;
            ctlCalendar.BringToFront();
        }

        #region IDataGridViewEditingControl 멤버

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                // Values that are not strings are ignored and leave the text as it is.
                if (value is string)
                    this.Text = (string)value;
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

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // The mask comes from the current cell only when it is a
            // DataGridViewDevMaskDateBoxCell; for any other cell the mask already set is kept.
            DataGridViewDevMaskDateBoxCell dateCell = this.dataGridView.CurrentCell as DataGridViewDevMaskDateBoxCell;
            if (dateCell != null)
            {
                // Only a different mask is set: Mono clears the text even for the same mask.
                if (this.Mask != dateCell.Mask) this.Mask = dateCell.Mask;
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode drops the modifier bits, so Shift+Left still counts as
            // Left. The control keeps only these caret keys for moving inside the date and leaves
            // every other key to the grid.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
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
            // Without select-all, the caret goes before the first digit with nothing selected.
            if (selectAll)
                this.SelectAll();
            else
            {
                this.SelectionStart = 0;
                this.SelectionLength = 0;
            }
        }

        #endregion

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.EditingControlValueChanged = true;
            if (this.EditingControlDataGridView != null)
            {
                // Every keystroke, and every Text set by the grid or the calendar, marks the
                // current cell dirty; the value is written at the end of editing.
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }


    }

}
