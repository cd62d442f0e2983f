/*
 * A text box cell whose editor is a date box, storing the chosen date either as a DateTime or as a
 * string in SaveFormat, depending on SaveDataType. When editing starts, InitializeEditingControl
 * parses the cell's formatted value into a date and sets Checked from whether that parse
 * succeeded. When editing ends, DetachEditingControl takes Checked and the date from the editor
 * and writes the cell Value from them. Checked is therefore state carried between those two calls.
 * The IDevCell settings and the picker settings are stored and copied by Clone, but nothing in
 * this class applies them to the editor.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    ///  Represents a cell in the DataGridViewDevDateTimeBoxColumn.
    /// </summary>
    public class DataGridViewDevDateTimeBoxCell : DataGridViewTextBoxCell, IDevCell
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


        //기본
        private DateTimePickerFormat m_DisplayType = DateTimePickerFormat.Short;
        /// <summary>
        /// Display pattern held for the picker. It is separate from SaveFormat, which alone shapes
        /// the stored string.
        /// </summary>
        private String m_CustomFormat = "yyyy-MM-dd";
        private String m_SaveFormat = "yyyyMMdd"; // 사용하는 시스템에서 String 형식으로 받을때, 사용될 포맷
        /// <summary>
        /// DateTime stores the chosen value as-is. String stores it formatted with SaveFormat and
        /// makes InitializeEditingControl parse with that exact pattern.
        /// </summary>
        private TypeCode m_SaveDataType = TypeCode.DateTime;
        /// <summary>
        /// Range bounds held for the picker; this cell never checks values against them.
        /// </summary>
        private DateTime m_MaxDate = new DateTime(2999, 12, 31);
        private DateTime m_MinDate = new DateTime(1950,1,1);        
        private LeftRightAlignment m_DropDownAlign = LeftRightAlignment.Right;
        
        /// <summary>
        /// Picker options that are kept for callers and copied by Clone.
        /// </summary>
        private Boolean m_ShowCheckBox = false;
        private Boolean m_ShowUpDown = false;
        
        /// <summary>
        /// Whether the cell currently holds a date. It is set in InitializeEditingControl and
        /// overwritten from the editor in DetachEditingControl.
        /// </summary>
        private Boolean m_Checked = false;
        /// <summary>
        ///  Initializes a new instance of the DataGridViewDevDateTimeBoxCell class.
        /// </summary>
        public DataGridViewDevDateTimeBoxCell()
            : base()
        {            
        }
        
        /// <summary>
        /// Every custom field is copied by hand because the base clone carries only the standard
        /// text box cell state. New row cells are clones of the column template, so an omitted
        /// field would revert to its default there.
        /// </summary>
        public override Object Clone()
        {
            DataGridViewDevDateTimeBoxCell dataGridViewCell;

            dataGridViewCell = base.Clone() as DataGridViewDevDateTimeBoxCell;

            dataGridViewCell._BindingField = this._BindingField;
            dataGridViewCell._BindingComponent = this._BindingComponent;
            dataGridViewCell._BindingPopup = this._BindingPopup;
            dataGridViewCell._BindingPopupField = this._BindingPopupField;
            dataGridViewCell._AddWhereQuery = this._AddWhereQuery;
            dataGridViewCell._AllowEmpty = this._AllowEmpty;
            dataGridViewCell._AllowBaseThema = this._AllowBaseThema;
            dataGridViewCell._MaxLength = this._MaxLength;

            dataGridViewCell.m_DisplayType = m_DisplayType;
            dataGridViewCell.m_CustomFormat = m_CustomFormat;
            dataGridViewCell.m_SaveFormat = m_SaveFormat;
            dataGridViewCell.m_SaveDataType = m_SaveDataType;
            dataGridViewCell.m_MaxDate = m_MaxDate;
            dataGridViewCell.m_MinDate = m_MinDate;
            dataGridViewCell.m_DropDownAlign = m_DropDownAlign;
            dataGridViewCell.m_ShowCheckBox = m_ShowCheckBox;
            dataGridViewCell.m_ShowUpDown = m_ShowUpDown;
            dataGridViewCell.m_Checked = m_Checked;

            return dataGridViewCell;
        }

        /// <summary>
        ///  Returns a standard textbox cell string representation.
        /// </summary>
        public override String ToString()
        {
            // Produces, for example, "DataGridViewDevDateTimeBoxCell { ColumnIndex=2, RowIndex=5
            // }". The 64 is only the builder's starting capacity.
            StringBuilder sb = new StringBuilder(64);
            sb.Append("DataGridViewDevDateTimeBoxCell { ColumnIndex=");
            sb.Append(ColumnIndex.ToString());
            sb.Append(", RowIndex=");
            sb.Append(RowIndex.ToString());
            sb.Append(" }");
            return sb.ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            DataGridView dataGridView = DataGridView;

            // Detaching is valid only while this cell's grid has an active editor; otherwise the
            // call fails with InvalidOperationException.
            if (dataGridView == null || dataGridView.EditingControl == null) throw new InvalidOperationException();


            DataGridViewDevDateTimeBoxEditingControl dateBox = dataGridView.EditingControl as DataGridViewDevDateTimeBoxEditingControl;

            this.Checked = dateBox.Checked;
            if (dateBox != null)
            {
                // An unchecked editor clears the cell. The stored value becomes "" for string
                // storage or null otherwise, so the two modes mark "no date" differently.
                if (this.Checked)
                {
                    // With String storage the date is written in SaveFormat. The default yyyyMMdd
                    // gives eight digits with no separators, which is the form the exact parse in
                    // InitializeEditingControl expects on the next edit.
                    if (this.SaveDataType == TypeCode.String) this.Value = dateBox.Value.ToString(this.SaveFormat); 
                    else this.Value = dateBox.Value;                    
                }
                else
                {
                    if (this.SaveDataType == TypeCode.String) this.Value = "";
                    else this.Value = null;
                }
                
                // The base detach runs only after Value has been written, and only when the editor
                // is of this cell's editor type.
                base.DetachEditingControl();
            }
        }

        public override void InitializeEditingControl(int rowIndex, Object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The text box cell's own initialization is not run: it would put its text box in place
            // of this cell's editor.
            DataGridViewDevDateTimeBoxEditingControl dateBox = DataGridView.EditingControl as DataGridViewDevDateTimeBoxEditingControl;
            // Links the editor to this cell's grid, as the IDataGridViewEditingControl contract
            // expects, before any style or value is applied.
            dateBox.EditingControlDataGridView = DataGridView;

            DateTime val;
            if (this.SaveDataType == TypeCode.String)
            {
                try
                {
                    // An exact parse with SaveFormat under the ko-kr culture. Any text that does
                    // not match the pattern, such as an empty string, throws and lands in the
                    // catch below.
                    val = DateTime.ParseExact(initialFormattedValue.ToString(), this.SaveFormat, new CultureInfo("ko-kr", true));
                    this.Checked = true;
                }
                catch
                {
                    // An unparsable value opens the editor at the current time and marks the cell
                    // as unchecked.
                    val = DateTime.Now;
                    this.Checked = false;
                }
            }
            else
            {
                // DateTime storage uses a lenient, current-culture parse of the formatted text,
                // not SaveFormat.
                if (DateTime.TryParse(initialFormattedValue.ToString(), out val))
                {
                    this.Checked = true;
                }
                else
                {
                    val = DateTime.Now;
                    this.Checked = false;
                }
            }

            // The style is applied before the value is set, and Update then paints the editor's
            // invalidated areas at once.
            dateBox.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            dateBox.Value = val;            
            dateBox.Update();
        }


        /// <summary>
        /// The grid creates the editor from this type, and the as-casts in InitializeEditingControl
        /// and DetachEditingControl rely on that.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return editorType;
            }
        }


        /// <summary>
        /// Reported as DateTime even when SaveDataType is String.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return valueType;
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


        [Category("DateTime Properity")]
        public DateTimePickerFormat DisplayType
        {
            get { return m_DisplayType; }
            set { m_DisplayType = value; }
        }

        [Category("DateTime Properity")]
        public String CustomFormat
        {
            get { return m_CustomFormat; }
            set { m_CustomFormat = value; }
        }

        [Category("DateTime Properity")]
        public String SaveFormat
        {
            get { return m_SaveFormat; }
            set { m_SaveFormat = value; }
        }

        [Category("DateTime Properity")]
        public TypeCode SaveDataType
        {
            get { return m_SaveDataType; }
            set { m_SaveDataType = value; }
        }

        [Category("DateTime Properity")]
        public DateTime MaxDate
        {
            get { return m_MaxDate; }
            set { m_MaxDate = value; }
        }

        [Category("DateTime Properity")]
        public DateTime MinDate
        {
            get { return m_MinDate; }
            set { m_MinDate = value; }
        }

        [Category("DateTime Properity")]
        public LeftRightAlignment DropDownAlign
        {
            get { return m_DropDownAlign; }
            set { m_DropDownAlign = value; }
        }

        [Category("DateTime Properity")]
        public Boolean ShowCheckBox
        {
            get { return m_ShowCheckBox; }
            set { m_ShowCheckBox = value; }
        }

        [Category("DateTime Properity")]
        public Boolean ShowUpDown
        {
            get { return m_ShowUpDown; }
            set { m_ShowUpDown = value; }
        }

        [Category("DateTime Properity")]
        public Boolean Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; }
        }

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

        /// <summary>
        ///  Represents the type of cell. This field is read-only.
        /// </summary>
        private static System.Type cellType = typeof(DataGridViewDevDateTimeBoxCell);

        /// <summary>
        ///  Represents the type of cell's value. This field is read-only.
        /// </summary>
        private static System.Type valueType = typeof(DateTime);

        /// <summary>
        ///  Represents the type of cell's editing control. This field is read-only.
        /// </summary>
        private static System.Type editorType = typeof(DataGridViewDevDateTimeBoxEditingControl);
    }

}
