/*
 * A text box cell edited through a masked date box. InitializeEditingControl turns the cell's
 * formatted value into yyyy-MM-dd text for the editor, and DetachEditingControl writes the
 * editor's text back as the cell Value. The written text keeps its separators only when the mask
 * is complete, so partial input and an empty box are stored without them. Mask is held per cell,
 * copied by Clone and set on the cells in every row by DataGridViewDevMaskDateBoxColumn.Mask. The
 * IDevCell settings are stored and copied here but not used.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

using Rallelix.Framework.Library;
namespace Rallelix.Framework.Controls
{
    /// <summary>
    ///  Represents a cell in the DataGridViewDevMaskDateBoxColumn.
    /// </summary>
    public class DataGridViewDevMaskDateBoxCell : DataGridViewTextBoxCell, IDevCell
    {
        private string _BindingField;
        private string _BindingComponent;
        private string _BindingPopup;
        private string _BindingPopupField;
        private string _AddWhereQuery;
        /// <summary>
        /// Defaults shared with the other Dev cells: empty allowed, base theme on, and a
        /// 32767-character cap.
        /// </summary>
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        private int _MaxLength = 32767;

        /// <summary>
        ///  Initializes a new instance of the DataGridViewDevMaskDateBoxCell class.
        /// </summary>
        public DataGridViewDevMaskDateBoxCell()
            : base()
        {
        }

        /// <summary>
        /// Besides copying Mask, Clone makes the mask the clone's display format, so a cell made
        /// from the template formats its value with the mask pattern. With no mask set, Mask yields
        /// "" and the clone's format becomes empty.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevMaskDateBoxCell dataGridViewCell;

            dataGridViewCell = base.Clone() as DataGridViewDevMaskDateBoxCell;
            dataGridViewCell.Mask = this.Mask;
            dataGridViewCell.Style.Format = this.Mask;

            dataGridViewCell._BindingField = this._BindingField;
            dataGridViewCell._BindingComponent = this._BindingComponent;
            dataGridViewCell._BindingPopup = this._BindingPopup;
            dataGridViewCell._BindingPopupField = this._BindingPopupField;
            dataGridViewCell._AddWhereQuery = this._AddWhereQuery;
            dataGridViewCell._AllowEmpty = this._AllowEmpty;
            dataGridViewCell._AllowBaseThema = this._AllowBaseThema;
            dataGridViewCell._MaxLength = this._MaxLength;

            return dataGridViewCell;
        }

        /// <summary>
        ///  Returns a standard textbox cell string representation.
        /// </summary>
        public override string ToString()
        {
            // Produces, for example, "DataGridViewDevMaskDateBoxCell { ColumnIndex=1, RowIndex=0
            // }".
            StringBuilder sb = new StringBuilder(64);
            sb.Append("DataGridViewDevMaskDateBoxCell { ColumnIndex=");
            sb.Append(ColumnIndex.ToString());
            sb.Append(", RowIndex=");
            sb.Append(RowIndex.ToString());
            sb.Append(" }");
            return sb.ToString();
        }

        /// <summary>
        ///  Detaches the editing control from the DataGridViewDevMaskDateBoxCell.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            DataGridView dataGridView = DataGridView;
            // Valid only while the grid has an active editor; otherwise the call throws
            // InvalidOperationException.
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException();
            }
            DataGridViewDevMaskDateBoxEditingControl maskedTextBox = dataGridView.EditingControl as DataGridViewDevMaskDateBoxEditingControl;
            if (maskedTextBox != null)
            {
                // A complete date is stored with its separators, so it parses again on the next
                // edit and converts for a date-typed source; anything else keeps only the typed
                // characters, so an empty box stores "".
                maskedTextBox.TextMaskFormat = maskedTextBox.MaskCompleted ? MaskFormat.IncludeLiterals : MaskFormat.ExcludePromptAndLiterals;
                Value = maskedTextBox.Text; 
                // The base detach runs only after Value is written, and only when the editor has
                // this cell's editor type.
                base.DetachEditingControl();
            }
        }

        /// <summary>
        ///  Prepares the currently selected cell for editing.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The text box cell's own initialization is not run: it would put its text box in place
            // of this cell's editor.
            DataGridViewDevMaskDateBoxEditingControl maskedTextBox = DataGridView.EditingControl as DataGridViewDevMaskDateBoxEditingControl;
            // Links the editor to this cell's grid before the style and text are applied.
            maskedTextBox.EditingControlDataGridView = DataGridView;
            maskedTextBox.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            DateTime val;
            // Any value that DateTime.TryParse accepts in the current culture is rewritten as
            // yyyy-MM-dd, so the editor always shows year-month-day with dashes whatever form was
            // stored. Anything else, including "", opens an empty editor.
            if(DateTime.TryParse(initialFormattedValue.ToString(), out val))
                maskedTextBox.Text = val.ToString("yyyy-MM-dd");
            else
                maskedTextBox.Text = "";
            // Paints the editor's invalidated areas at once, so the new text shows before the user
            // types.
            maskedTextBox.Update();
        }

        /// <summary>
        /// The grid creates the editor from this type, and both as-casts in this class depend on
        /// it.
        /// </summary>
        public override Type EditType
        {
            get {
                return editorType;
            }
        }

        /// <summary>
        /// Reported as DateTime.
        /// </summary>
        public override Type ValueType
        {
            get {
                return valueType;
            }
        }

        /// <summary>
        /// Never returns null: an unset mask reads as "", and that is the value the column's Mask
        /// setter compares against and Clone copies into Style.Format.
        /// </summary>
        public string Mask
        {
            get
            {
                return this.mask == null ? string.Empty : mask;
            }
            set
            {
                mask = value;
            }
        }

        #region DevExpress 관련 Property
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get
            {
                return _AddWhereQuery;
            }
            set
            {
                _AddWhereQuery = value;
            }
        }

        [Category("DevComponent")]
        public bool AllowBaseThema
        {
            get
            {
                return _AllowBaseThema;
            }
            set
            {
                _AllowBaseThema = value;
            }
        }

        [Category("DevComponent")]
        public bool AllowEmpty
        {
            get
            {
                return _AllowEmpty;
            }
            set
            {
                _AllowEmpty = value;
            }
        }

        [Category("DevComponent")]
        public string BindingComponent
        {
            get
            {
                return _BindingComponent;
            }
            set
            {
                _BindingComponent = value;
            }
        }

        [Category("DevComponent")]
        public string BindingPopup
        {
            get
            {
                return _BindingPopup;
            }
            set
            {
                _BindingPopup = value;
            }
        }

        [Category("DevComponent")]
        public string BindingPopupField
        {
            get
            {
                return _BindingPopupField;
            }
            set
            {
                _BindingPopupField = value;
            }
        }

        [Category("DevComponent")]
        public string BindingField
        {
            get
            {
                return _BindingField;
            }
            set
            {
                _BindingField = value;
            }
        }

        [Category("DevComponent")]
        public int MaxLength
        {
            get
            {
                return _MaxLength;
            }
            set
            {
                _MaxLength = value;
            }
        }
        #endregion

        /// <summary>
        /// Alias for Value, shared across the IDevCell cells.
        /// </summary>
        public object EditValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.Value = value;
            }
        }

        #region Variables
        /// <summary>
        /// Backing store for Mask; it stays null until a mask is assigned.
        /// </summary>
        private string mask;        
        #endregion

        /// <summary>
        ///  Represents the type of cell. This field is read-only.
        /// </summary>
        private static System.Type cellType = typeof(DataGridViewDevMaskDateBoxCell);

        /// <summary>
        ///  Represents the type of cell's value. This field is read-only.
        /// </summary>
        private static System.Type valueType = typeof(System.DateTime);

        /// <summary>
        ///  Represents the type of cell's editing control. This field is read-only.
        /// </summary>
        private static System.Type editorType = typeof(DataGridViewDevMaskDateBoxEditingControl);
    }
}
