/*
 * Defines a DataGridView combo box column whose settings live on a DataGridViewDevComboBoxCell
 * template and are pushed to each cell already in the column. Each setter writes the value to the
 * template, keeps a copy in a private field, and then walks the grid's rows so that existing cells
 * take the same value. The getters read back from the template, so the fields are used by Clone
 * and by the blank-line choice in DataSourceBinding. DataSourceBinding copies a DataTable, can put
 * an empty row first, and binds its first two columns as value and display members. The IDevColumn
 * members forward to the base column's properties.
 */
namespace Rallelix.Framework.Controls
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Rallelix.Framework.Library;

    /// <summary>
    /// Gives the column the standard ComboBox icon in the designer toolbox.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class DataGridViewDevComboBoxColumn : DataGridViewComboBoxColumn, IDevColumn
    {

        /// <summary>
        /// The grid builds the cells of new rows by cloning CellTemplate, so setting this template
        /// here makes new cells in this column DataGridViewDevComboBoxCell instances.
        /// </summary>
        public DataGridViewDevComboBoxColumn()
        {
            this.CellTemplate = new DataGridViewDevComboBoxCell();
        }

        /// <summary>
        /// The as cast relies on base.Clone creating an instance of this same type and cloning the
        /// template. The private fields are unknown to the base, so they are copied by hand;
        /// DataSourceBinding reads _AddBlankLine, and later clones read all of them.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevComboBoxColumn col = base.Clone() as DataGridViewDevComboBoxColumn;
            col._BindingField = this._BindingField;
            col._BindingComponent = this._BindingComponent;
            col._BindingPopup = this._BindingPopup;
            col._BindingPopupField = this._BindingPopupField;
            col._AddWhereQuery = this._AddWhereQuery;
            col._AllowEmpty = this._AllowEmpty;
            col._AllowBaseThema = this._AllowBaseThema;
            col._MaxLength = this._MaxLength;
            col._AddBlankLine = this._AddBlankLine;

            return col;
        }

        #region [ 디자이너 관련 속성정보 재정의 ]
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so form code never writes
        /// a template; the typed properties below configure it instead.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null is still accepted, which is why the getters check for a missing template
                // before reading it. The base constructor's own first template is let through
                // (Mono sets it through this property); the constructor above replaces it.
                if (value != null && !(value is DataGridViewDevComboBoxCell) && base.CellTemplate != null)
                {
                    // Refusing other non-null cell types once a template exists keeps the cast in
                    // ComboCellTemplate valid.
                    throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevComboBoxCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Declared with new only to give the designer a default of Automatic, so that value is not
        /// written into form code; get and set pass straight to the base.
        /// </summary>
        [DefaultValue(System.Windows.Forms.DataGridViewColumnSortMode.Automatic)]
        public new DataGridViewColumnSortMode SortMode
        {
            get
            {
                return base.SortMode;
            }
            set
            {
                base.SortMode = value;
            }
        }
        #endregion

        /// <summary>
        /// Typed view of the template; it yields null when no template is set, which the getters
        /// check before use.
        /// </summary>
        private DataGridViewDevComboBoxCell ComboCellTemplate
        {
            get { return (DataGridViewDevComboBoxCell)this.CellTemplate; }
        }
        #region [ 개발자 컨트롤 속성정의 ]
        /// <summary>
        /// Starts true, so a bound table gets a leading empty row unless this is turned off first.
        /// </summary>
        private bool _AddBlankLine = true;
        [Category("DevComponent")]
        public bool AddBlankLine
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.AddBlankLine;
            }
            // The template is set first so that cells of rows added later inherit the value; then
            // each existing cell at this column's Index is updated. A table that is already bound
            // keeps or lacks its blank row until DataSourceBinding runs again.
            set
            {
                this.ComboCellTemplate.AddBlankLine = value;
                this._AddBlankLine = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        // Each row's cell at this.Index is cast to the custom cell type so the
                        // same setting can be written on it.
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.AddBlankLine = value;
                        }
                    }
                }
            }
        }

        private string _BindingField;
        [Category("DevComponent")]
        public string BindingField
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.BindingField;
            }
            // Null becomes an empty string before anything is stored.
            set
            {
                // Null 이면, 공백으로 바꿔준다.
                if (value == null) value = "";

                // 값 설정
                this.ComboCellTemplate.BindingField = value;
                this._BindingField = value;
                // DataPropertyName follows BindingField, so the grid binds this column to the data
                // column of the same name; an empty string leaves the column unbound.
                this.DataPropertyName = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.BindingField = value;
                        }
                    }
                }
            }
        }

        private string _BindingComponent;
        [Category("DevComponent")]
        public string BindingComponent
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.BindingComponent;
            }
            // Same pattern as BindingField, but it leaves DataPropertyName untouched; null is
            // stored as an empty string.
            set
            {
                // Null 이면, 공백으로 바꿔준다.
                if (value == null) value = "";

                // 값 설정
                this.ComboCellTemplate.BindingComponent = value;
                this._BindingComponent = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.BindingComponent = value;
                        }
                    }
                }
            }
        }

        private string _BindingPopup;
        [Category("DevComponent")]
        public string BindingPopup
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.BindingPopup;
            }
            // Null becomes an empty string, and the value is passed to the template and to every
            // existing cell.
            set
            {
                // Null 이면, 공백으로 바꿔준다.
                if (value == null) value = "";

                // 값 설정
                this.ComboCellTemplate.BindingPopup = value;
                this._BindingPopup = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.BindingPopup = value;
                        }
                    }
                }
            }
        }

        private string _BindingPopupField;
        [Category("DevComponent")]
        public string BindingPopupField
        {
            get
            {
                // Null is stored as given.
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.ComboCellTemplate.BindingPopupField;
            }
            // Unlike the neighbouring setters, null is not replaced by an empty string, and a
            // missing template raises InvalidOperationException before anything is written.
            set
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.ComboCellTemplate.BindingPopupField = value;
                this._BindingPopupField = value;
                // Cells already in the grid take the new value too, as with the other properties.
                if (this.DataGridView != null)
                    foreach (DataGridViewRow row in this.DataGridView.Rows)
                        (row.Cells[this.Index] as DataGridViewDevComboBoxCell).BindingPopupField = value;
            }
        }

        private string _AddWhereQuery;
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.AddWhereQuery;
            }
            // Null becomes an empty string; the template and the existing cells both receive the
            // value.
            set
            {
                // Null 이면, 공백으로 바꿔준다.
                if (value == null) value = "";

                // 값 설정
                this.ComboCellTemplate.AddWhereQuery = value;
                this._AddWhereQuery = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.AddWhereQuery = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 32767, but only the setter copies a value into the template, so until it runs
        /// the getter returns whatever the template holds.
        /// </summary>
        private int _MaxLength = 32767;
        [Category("DevComponent")]
        public int MaxLength
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.MaxLength;
            }
            set
            {
                // With no template this line throws before the field or any cell changes.
                this.ComboCellTemplate.MaxLength = value;
                this._MaxLength = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.MaxLength = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// As with the other flags, the initial value reaches the template only once the setter
        /// runs.
        /// </summary>
        private bool _AllowEmpty = true;
        [Category("DevComponent")]
        public bool AllowEmpty
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.AllowEmpty;
            }
            set
            {
                this.ComboCellTemplate.AllowEmpty = value;
                this._AllowEmpty = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.AllowEmpty = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same handling as AllowEmpty: template first, then the field, then every existing cell.
        /// </summary>
        private bool _AllowBaseThema = true;
        [Category("DevComponent")]
        public bool AllowBaseThema
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                return this.ComboCellTemplate.AllowBaseThema;
            }
            set
            {
                this.ComboCellTemplate.AllowBaseThema = value;
                this._AllowBaseThema = value;

                // 연결된 DataGridView가 존재하면,
                if (this.DataGridView != null)
                {
                    // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                    if (this.DataGridView.Rows.Count > 0)
                    {
                        foreach( DataGridViewRow row in this.DataGridView.Rows )
                        {
                            DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                            cell.AllowBaseThema = value;
                        }
                    }
                }
            }
        }

        #endregion

        #region [ 개발자 컨트롤 인터페이스 정의 ]
        public void SetValue(object val)
        {

        }

        /// <summary>
        /// Returns the template cell's Value, not a value from any grid row; it returns null when
        /// no template is set.
        /// </summary>
        public object GetValue()
        {
            if (this.CellTemplate == null) return null;
            return this.CellTemplate.Value;
        }

        /// <summary>
        /// Any object that is not a DataGridViewDevComboBoxCell becomes null through the as cast.
        /// The CellTemplate setter accepts null, which leaves the column without a template, so the
        /// getters above then throw.
        /// </summary>
        public object DefaultCellTemplate
        {
            get { return this.CellTemplate; }
            set { this.CellTemplate = value as DataGridViewDevComboBoxCell; }
        }

        /// <summary>
        /// Returns null when the template has no data source or when its data source is not a
        /// DataTable.
        /// </summary>
        public DataTable DataSourceBinding
        {
            get
            {
                if (this.ComboCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                }
                if (this.ComboCellTemplate.DataSource == null) return null;
                return this.ComboCellTemplate.DataSource as DataTable;
            }
            set
            {
                // A null table, or one with fewer than two columns, is ignored and the current
                // binding stays. Example: a table with columns Code and Name and three rows
                // becomes a four-row copy whose first row is all DBNull, bound with ValueMember
                // Code and DisplayMember Name.
                if (value != null)
                {
                    if (value.Columns.Count >= 2)
                    {
                        // dt is a copy, so the blank row leaves the caller's table as it is and
                        // binding the same table twice adds no second blank row.
                        DataTable dt = value.Copy();
                        // Reads the field rather than the template; the AddBlankLine setter keeps
                        // the two equal.
                        if (this._AddBlankLine == true)
                        {
                            // Key and non-null columns would refuse the blank row.
                            dt.PrimaryKey = null;
                            foreach (DataColumn col in dt.Columns) col.AllowDBNull = true;
                            dt.Rows.InsertAt(dt.NewRow(), 0);
                        }
                        this.ComboCellTemplate.DataSource = dt;
                        // Column order decides the binding, whatever the names: column 0 supplies
                        // the stored value and column 1 the shown text.
                        this.ComboCellTemplate.ValueMember = dt.Columns[0].ColumnName;
                        this.ComboCellTemplate.DisplayMember = dt.Columns[1].ColumnName;

                        // 연결된 DataGridView가 존재하면,
                        if (this.DataGridView != null)
                        {
                            // 모든 DataGridView의 행에 대해, 바인딩 처리를 해준다.
                            if (this.DataGridView.Rows.Count > 0)
                            {
                                // Every existing cell gets the same copy dt, so the template and
                                // all rows share one table.
                                foreach( DataGridViewRow row in this.DataGridView.Rows )
                                {
                                    DataGridViewDevComboBoxCell cell = row.Cells[this.Index] as DataGridViewDevComboBoxCell;
                                    cell.DataSource = dt;
                                    cell.ValueMember = dt.Columns[0].ColumnName;
                                    cell.DisplayMember = dt.Columns[1].ColumnName;
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Explicit implementations that let IDevColumn callers reach the base layout and header
        /// properties; each forwards get and set unchanged.
        /// </summary>
        DataGridViewAutoSizeColumnMode IDevColumn.AutoSizeMode { get => this.AutoSizeMode; set => this.AutoSizeMode = value; }
        int IDevColumn.DividerWidth { get => this.DividerWidth; set => this.DividerWidth = value; }
        float IDevColumn.FillWeight { get => this.FillWeight; set => this.FillWeight = value; }
        int IDevColumn.MinimumWidth { get => this.MinimumWidth; set => this.MinimumWidth = value; }
        int IDevColumn.Width { get => this.Width; set => this.Width = value; }
        string IDevColumn.HeaderText { get => this.HeaderText; set => this.HeaderText = value; }
        string IDevColumn.ToolTipText { get => this.ToolTipText; set => this.ToolTipText = value; }
        #endregion
    }
}
