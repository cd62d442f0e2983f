/*
 * Provides a DataGridView column whose cells are DataGridViewDevDateTimeBoxCell objects, and
 * exposes their date and binding settings at column level. Most property getters read from the
 * cell template. Their setters write to the template and keep a copy in a private field, which
 * Clone carries over to the new column. The date-related setters also walk the existing rows and
 * set the same value on this column's cell in each row, because cells already created do not
 * follow later template changes. Most properties need a non-null template; the getters throw
 * InvalidOperationException without one.
 */
namespace Rallelix.Framework.Controls
{
    #region ?ㅻ쾭濡쒕뵫?듭븵?μ떠??
    using System.Drawing;
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using System.ComponentModel;
    using Rallelix.Framework.Library;
    using System.Data;
    #endregion

    /// <summary>
    /// DataGridView column
    /// </summary>
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class DataGridViewDevDateTimeBoxColumn : DataGridViewColumn, IDevColumn
    {
        #region Fields
        // Fields
        private string _BindingField;
        /// <summary>
        /// The underscore fields keep copies of what the setters write into the cell template. The
        /// getters read the template instead, except for _BindingPopupField, so these copies are
        /// read only by Clone.
        /// </summary>
        private string _BindingComponent;
        private string _BindingPopup;
        private string _BindingPopupField;
        private string _AddWhereQuery;
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        /// <summary>
        /// 32767 is the same starting limit a Windows Forms text box has.
        /// </summary>
        private int _MaxLength = 32767;

        private static System.Type columnType = typeof(DataGridViewDevDateTimeBoxColumn);
        /// <summary>
        /// The m_ fields hold the date settings with these starting values: Short display, a
        /// "yyyy-MM-dd" display pattern, a "yyyyMMdd" save pattern, saving as DateTime, and dates
        /// from 1950-01-01 to 2999-12-31. Setters update them together with the template, and no
        /// getter reads them.
        /// </summary>
        private DateTimePickerFormat m_DisplayType = DateTimePickerFormat.Short;
        private string m_CustomFormat = "yyyy-MM-dd";
        private string m_SaveFormat = "yyyyMMdd";
        private TypeCode m_SaveDataType = TypeCode.DateTime;
        private DateTime m_MaxDate = new DateTime(2999, 12, 31);
        private DateTime m_MinDate = new DateTime(1950, 1, 1);
        private LeftRightAlignment m_DropDownAlign = LeftRightAlignment.Right;
        private bool m_ShowCheckBox = false;
        private bool m_ShowUpDown = false;
        private bool m_Checked = false;
        #endregion
        #region  Contructor
        /// <summary>
        /// Installs a new DataGridViewDevDateTimeBoxCell as the template. The grid copies the
        /// template into each new row, and every template-backed property below needs it to be
        /// present.
        /// </summary>
        public DataGridViewDevDateTimeBoxColumn()
        {
            CellTemplate = new DataGridViewDevDateTimeBoxCell();
        }

        /// <summary>
        /// Produces text such as "DataGridViewDevDateTimeBoxColumn { Name=colDate, Index=2 }".
        /// Index is -1 while the column is not part of a grid.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(64);
            sb.Append("DataGridViewDevDateTimeBoxColumn { Name="); sb.Append(this.Name); sb.Append(", Index="); sb.Append(this.Index.ToString(System.Globalization.CultureInfo.CurrentCulture)); sb.Append(" }");
            return sb.ToString();
        }
        #endregion

        #region  CLONE METHOD

        /// <summary>
        /// Gives the copy its own clone of the template, then copies every backing field. A field
        /// added to this class must be copied here as well, or a cloned column keeps only that
        /// field's initializer value.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevDateTimeBoxColumn col = (DataGridViewDevDateTimeBoxColumn)base.Clone();
            col.CellTemplate = (DataGridViewDevDateTimeBoxCell)this.CellTemplate.Clone();
            col._BindingField = this._BindingField;
            col._BindingComponent = this._BindingComponent;
            col._BindingPopup = this._BindingPopup;
            col._BindingPopupField = this._BindingPopupField;
            col._AddWhereQuery = this._AddWhereQuery;
            col._AllowEmpty = this._AllowEmpty;
            col._AllowBaseThema = this._AllowBaseThema;
            col._MaxLength = this._MaxLength;
            col.m_DisplayType = this.m_DisplayType;
            col.m_CustomFormat = this.m_CustomFormat;
            col.m_SaveFormat = this.m_SaveFormat;
            col.m_SaveDataType = this.m_SaveDataType;
            col.m_MaxDate = this.m_MaxDate;
            col.m_MinDate = this.m_MinDate;
            col.m_DropDownAlign = this.m_DropDownAlign;
            col.m_ShowCheckBox = this.m_ShowCheckBox;
            col.m_ShowUpDown = this.m_ShowUpDown;
            col.m_Checked = this.m_Checked;
            return col;
        }


        #endregion

        #region Properity 

        /// <summary>
        /// Replaces the base CellTemplate with a strongly typed one. The getter returns null when
        /// the base template is some other cell type. Null may be assigned, after which the
        /// template-backed getters throw InvalidOperationException. The property is hidden from the
        /// designer and the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataGridViewDevDateTimeBoxCell CellTemplate
        {
            get
            {
                return base.CellTemplate as DataGridViewDevDateTimeBoxCell;
            }
            set
            {
                if ((value != null) && !(value is DataGridViewDevDateTimeBoxCell))
                {
                    throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevDateTimeBoxCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Declared again so that it can carry a DefaultValue of Automatic, which the designer
        /// compares against before serializing. Get and set pass straight through to the base.
        /// </summary>
        [DefaultValue(DataGridViewColumnSortMode.Automatic)]
        public new DataGridViewColumnSortMode SortMode
        {
            get { return base.SortMode; }
            set { base.SortMode = value; }
        }
        /// <summary>
        /// A private alias that returns the same object as CellTemplate.
        /// </summary>
        private DataGridViewDevDateTimeBoxCell DateTimeBoxCellTemplate
        {
            get
            {
                return this.CellTemplate;
            }
        }
        /// <summary>
        /// A null value is stored as "" in both the template and the field. Because that happens
        /// before the template check, a missing template still throws.
        /// </summary>
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AddWhereQuery;
            }
            set
            {
                if (value == null) value = "";
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                this.CellTemplate.AddWhereQuery = value;
                this._AddWhereQuery = value;
            }
        }
        [Category("DevComponent")]
        public bool AllowBaseThema
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AllowBaseThema;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                this.CellTemplate.AllowBaseThema = value;
                this._AllowBaseThema = value;
            }
        }
        [Category("DevComponent")]
        public bool AllowEmpty
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AllowEmpty;
            }
            set
            {
                // The template is checked before anything is written, so when it is missing
                // neither the template nor the backing field changes.
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                this.CellTemplate.AllowEmpty = value;
                this._AllowEmpty = value;
            }
        }
        [Category("DevComponent")]
        public string BindingComponent
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingComponent;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                this.CellTemplate.BindingComponent = value;
                this._BindingComponent = value;
            }
        }
        [Category("DevComponent")]
        public string BindingPopup
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingPopup;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                this.CellTemplate.BindingPopup = value;
                this._BindingPopup = value;
            }
        }
        /// <summary>
        /// Unlike the other binding properties, this one exists only on the column. It needs no
        /// template and is never passed to a cell.
        /// </summary>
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingField;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                this.CellTemplate.BindingField = value;
                this._BindingField = value;
                // Also sets DataPropertyName, so the grid binds this column's cells to that data
                // member. Setting DataPropertyName directly leaves BindingField unchanged, because
                // BindingField is read back from the template.
                this.DataPropertyName = value;
            }
        }
        [Category("DevComponent")]
        public int MaxLength
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.MaxLength;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                // Sets both MaxLength and MaxInputLength on the template to the same number.
                this.CellTemplate.MaxLength = value;
                this.CellTemplate.MaxInputLength = value;
                this._MaxLength = value;
            }
        }
        /// <summary>
        /// Gives object-typed access to the template. The `as` cast turns any other kind of object
        /// into null, so assigning a different cell type clears the template instead of throwing.
        /// </summary>
        public object DefaultCellTemplate
        {
            get
            {
                return CellTemplate as DataGridViewDevDateTimeBoxCell;
            }
            set
            {
                CellTemplate = value as DataGridViewDevDateTimeBoxCell;
            }
        }

        public DataTable DataSourceBinding
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Category("DateTime Properity")]
        public DateTimePickerFormat DisplayType
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return CellTemplate.DisplayType;
            }
            set
            {
                this.CellTemplate.DisplayType = value;
                // Maps the picker format to the column's display format. For example, Long shows
                // values as "yyyy-MM-dd HH:mm:ss" and Time as "HH:mm:ss". Custom copies
                // CustomFormat at this moment, so set CustomFormat first. The CustomFormat setter
                // never updates DefaultCellStyle.Format afterwards.
                if (value == DateTimePickerFormat.Short) this.DefaultCellStyle.Format = "yyyy-MM-dd";
                else if (value == DateTimePickerFormat.Long) this.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
                else if (value == DateTimePickerFormat.Time) this.DefaultCellStyle.Format = "HH:mm:ss";
                else if (value == DateTimePickerFormat.Custom) this.DefaultCellStyle.Format = this.CustomFormat;

                m_DisplayType = value;
                // Cells that already sit in rows are separate objects from the template, so each
                // row's cell at this column's Index is updated too. With no grid, or with no rows,
                // only the template changes.
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.DisplayType = value;
                        }
                    }
                }
            }
        }

        [Category("DateTime Properity")]
        public string CustomFormat
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.CustomFormat;
            }
            set
            {
                // Updates the cell pattern only. The column's DefaultCellStyle.Format changes only
                // through DisplayType.
                this.CellTemplate.CustomFormat = value;
                m_CustomFormat = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.CustomFormat = value;
                        }
                    }
                }
            }
        }

        [Category("DateTime Properity")]
        public string SaveFormat
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.SaveFormat;
            }
            set
            {
                // Kept separate from CustomFormat. With the starting values, a date is shown as
                // "yyyy-MM-dd" but the save pattern is "yyyyMMdd".
                this.CellTemplate.SaveFormat = value;
                m_SaveFormat = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.SaveFormat = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The DefaultValue of DateTime matches the m_SaveDataType initializer, so the designer
        /// leaves the property out of generated code while it stays at DateTime.
        /// </summary>
        [Category("DateTime Properity"), DefaultValue(TypeCode.DateTime)]
        public TypeCode SaveDataType
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.SaveDataType;
            }
            set
            {
                this.CellTemplate.SaveDataType = value;
                m_SaveDataType = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.SaveDataType = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The range ends are set independently. This setter and the MinDate setter each pass their
        /// own value to the template and to the existing cells without comparing it with the other
        /// end.
        /// </summary>
        [DefaultValue("2999-12-31 00:00:00"), Category("DateTime Properity")]
        public DateTime MaxDate
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.MaxDate;
            }
            set
            {
                this.CellTemplate.MaxDate = value;
                m_MaxDate = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.MaxDate = value;
                        }
                    }
                }
            }
        }

        [DefaultValue("1950-01-01 00:00:00"), Category("DateTime Properity")]
        public DateTime MinDate
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.MinDate;
            }
            set
            {
                this.CellTemplate.MinDate = value;
                m_MinDate = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.MinDate = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts as Right, following m_DropDownAlign.
        /// </summary>
        [Category("DateTime Properity")]
        public LeftRightAlignment DropDownAlign
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.DropDownAlign;
            }
            set
            {
                this.CellTemplate.DropDownAlign = value;
                m_DropDownAlign = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.DropDownAlign = value;
                        }
                    }
                }
            }
        }

        [Category("DateTime Properity")]
        public bool ShowCheckBox
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.ShowCheckBox;
            }
            set
            {
                this.CellTemplate.ShowCheckBox = value;
                m_ShowCheckBox = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.ShowCheckBox = value;
                        }
                    }
                }
            }
        }

        [Category("DateTime Properity")]
        public bool ShowUpDown
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.ShowUpDown;
            }
            set
            {
                this.CellTemplate.ShowUpDown = value;
                m_ShowUpDown = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.ShowUpDown = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Checked on the cell in every existing row, so changing it on the column replaces
        /// any checked state that individual cells had.
        /// </summary>
        [Category("DateTime Properity")]
        public bool Checked
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewDevDateTimeBoxColumn: CellTemplate required");
                return this.CellTemplate.Checked;
            }
            set
            {
                this.CellTemplate.Checked = value;
                m_Checked = value;
                if (this.DataGridView != null)
                {
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            DataGridViewDevDateTimeBoxCell cell = row.Cells[this.Index] as DataGridViewDevDateTimeBoxCell;
                            cell.Checked = value;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// SetValue and GetValue work on the template cell's Value, not on the value of any row.
        /// GetValue returns null when there is no template.
        /// </summary>
        public void SetValue(object val)
        {
            if (this.CellTemplate != null) this.CellTemplate.Value = val;
        }
        public object GetValue()
        {
            return this.CellTemplate == null ? null : this.CellTemplate.Value;
        }

        #region IDevColumn Members

        /// <summary>
        /// These IDevColumn members are explicit implementations that forward to the base column.
        /// They are reachable only through an IDevColumn reference.
        /// </summary>
        DataGridViewAutoSizeColumnMode IDevColumn.AutoSizeMode
        {
            get
            {
                return base.AutoSizeMode;
            }
            set
            {
                base.AutoSizeMode = value;
            }
        }
        int IDevColumn.DividerWidth
        {
            get
            {
                return base.DividerWidth;
            }
            set
            {
                base.DividerWidth = value;
            }
        }

        float IDevColumn.FillWeight
        {
            get
            {
                return base.FillWeight;
            }
            set
            {
                base.FillWeight = value;
            }
        }

        int IDevColumn.MinimumWidth
        {
            get
            {
                return base.MinimumWidth;
            }
            set
            {
                base.MinimumWidth = value;
            }
        }
        int IDevColumn.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        string IDevColumn.HeaderText
        {
            get
            {
                return base.HeaderText;
            }
            set
            {
                base.HeaderText = value;
            }
        }
        string IDevColumn.ToolTipText
        {
            get
            {
                return base.ToolTipText;
            }
            set
            {
                base.ToolTipText = value;
            }
        }

        #endregion
    }

}
