/*
 * A DataGridView column whose cells are DataGridViewDevMaskDateBoxCell, with most of its settings
 * living on the cell template rather than on the column. The Dev properties read from and write to
 * CellTemplate and keep a private mirror on the column that Clone carries over. Each of them
 * throws InvalidOperationException when there is no template. Mask goes further: when the column
 * sits in a grid, it also rewrites the mask on this column's cell in every row, using shared rows.
 * The constructor installs a template, so those errors arise only after CellTemplate or
 * DefaultCellTemplate has left it null. The explicit IDevColumn members forward to the inherited
 * layout properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Rallelix.Framework.Controls;
using Rallelix.Framework.Library;
namespace Rallelix.Framework.Controls
{
    /// <summary>
    ///  Represents hosting column for DataGridViewDevMaskDateBoxCell editing control.
    /// </summary>
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class DataGridViewDevMaskDateBoxColumn : DataGridViewColumn, IDevColumn
    {
        private string _BindingField;
        private string _BindingComponent;
        private string _BindingPopup;
        private string _BindingPopupField;
        private string _AddWhereQuery;
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        private int _MaxLength = 32767;

        /// <summary>
        ///  Initializes a new instance of the DataGridViewDevMaskDateBoxColumn class.
        /// </summary>
        public DataGridViewDevMaskDateBoxColumn()
            : base()
        {
            // Installed here so the template-backed properties work right after construction. The
            // grid clones this template for the cell of each new row in this column.
            this.CellTemplate = new DataGridViewDevMaskDateBoxCell();
        }

        /// <summary>
        ///  Returns a standard textbox column string representation.
        /// </summary>
        public override string ToString()
        {
            // Produces, for example, "DataGridViewDevMaskDateBoxColumn { Name=colDate, Index=3 }".
            StringBuilder sb = new StringBuilder(64);
            sb.Append("DataGridViewDevMaskDateBoxColumn { Name=");
            sb.Append(this.Name);
            sb.Append(", Index=");
            sb.Append(this.Index.ToString());
            sb.Append(" }");
            return sb.ToString();
        }

        /// <summary>
        ///  Creates an exact copy of this DataGridViewDevMaskDateBoxColumn object.
        /// </summary>
        public override object Clone()
        {
            // The base clone already copies the template. Mask is then set on the copy, which has
            // no grid yet, so only the copy's template changes and no rows are walked. After that,
            // the template is replaced by a fresh clone of this column's template, whose own Clone
            // carries Mask and the Dev settings. The private mirror fields are copied last.
            DataGridViewDevMaskDateBoxColumn dataGridViewColumn;

            dataGridViewColumn = (DataGridViewDevMaskDateBoxColumn)base.Clone();
            dataGridViewColumn.Mask = this.Mask;
            dataGridViewColumn.CellTemplate = (DataGridViewDevMaskDateBoxCell)this.CellTemplate.Clone();

            dataGridViewColumn._BindingField = this._BindingField;
            dataGridViewColumn._BindingComponent = this._BindingComponent;
            dataGridViewColumn._BindingPopup = this._BindingPopup;
            dataGridViewColumn._BindingPopupField = this._BindingPopupField;
            dataGridViewColumn._AddWhereQuery = this._AddWhereQuery;
            dataGridViewColumn._AllowEmpty = this._AllowEmpty;
            dataGridViewColumn._AllowBaseThema = this._AllowBaseThema;
            dataGridViewColumn._MaxLength = this._MaxLength;

            return dataGridViewColumn;
        }

        /// <summary>
        ///  Gets the template cell.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public DataGridViewDevMaskDateBoxCell CellTemplate
        {
            // Yields null both when no template is set and when the base template is of another
            // cell type.
            get
            {
                return base.CellTemplate as DataGridViewDevMaskDateBoxCell;
            }
            set
            {
                // Throw an exception if the value is not a DataGridViewDevMaskDateBoxCell.
                if (value != null &&
                    !(value is DataGridViewDevMaskDateBoxCell))
                {
                    throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevMaskDateBoxCell");
                }
                // Let the DataGridViewColumn class handle the rest.
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// DefaultValue tells the designer that Automatic needs no serialising. This public
        /// SortMode also serves as the IDevColumn SortMode, which this class does not implement
        /// explicitly.
        /// </summary>
        [DefaultValue(DataGridViewColumnSortMode.Automatic)]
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

        /// <summary>
        /// Private alias for the typed template, used only by Mask.
        /// </summary>
        private DataGridViewDevMaskDateBoxCell MaskedTextCellTemplate
        {
            get
            {
                return this.CellTemplate;
            }
        }

        [
        Browsable(false),
        Category("Masking")
        ]
        public string Mask
        {
            get
            {
                // Reading Mask needs a template. The setter's comparison reads it too, so setting
                // Mask with no template throws as well.
                if (this.MaskedTextCellTemplate == null)
                {
                    throw new InvalidOperationException("DataGridViewDevMaskDateBoxColumn: CellTemplate required");
                }
                return this.MaskedTextCellTemplate.Mask;
            }
            set
            {
                // An unchanged value returns early and skips the row walk.
                if (this.Mask != value)
                {
                    this.MaskedTextCellTemplate.Mask = value;

                    // A column that is not yet in a grid only updates its template. Inside a grid,
                    // each existing row's cell also gets the new mask, because cells made earlier
                    // from the template keep their own copy.
                    if (this.DataGridView != null)
                    {
                        DataGridViewRowCollection rows;
                        int cRows;
                        DataGridViewDevMaskDateBoxCell maskedTextCell;

                        rows = this.DataGridView.Rows;
                        cRows = rows.Count;
                        for (int i = 0; i < cRows; i++)
                        {
                            // SharedRow reads the row without unsharing it, so the walk does not
                            // create a separate row object per row. Cells of another type in this
                            // column are skipped.
                            maskedTextCell = rows.SharedRow(i).Cells[this.Index] as DataGridViewDevMaskDateBoxCell;
                            if (maskedTextCell != null)
                            {
                                maskedTextCell.Mask = value;
                            }
                        }
                    }
                }
            }
        }

        #region Dev Addition Property
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get
            {
                // Getters read the template, not the private field. The field is only a mirror
                // that Clone copies.
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AddWhereQuery;
            }
            set
            {
                // A null is stored as "", so once this property has been assigned, readers see an
                // empty string rather than null.
                if (value == null) value = "";

                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.BindingPopup = value;
                this._BindingPopup = value;
            }
        }

        [Category("DevComponent")]
        public string BindingPopupField
        {
            get
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingPopupField;
            }
            set
            {
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.BindingPopupField = value;
                this._BindingPopupField = value;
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.BindingField = value;
                this._BindingField = value;
                // BindingField doubles as DataPropertyName, so setting it also binds the column to
                // that field of the grid's data source.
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
                if (this.CellTemplate == null) throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.MaxLength = value;
                // MaxInputLength is the text box input limit that new cells inherit from the
                // template. Cells already in rows keep their old limit, since only the template
                // changes here.
                this.CellTemplate.MaxInputLength = value;
                this._MaxLength = value;
            }
        }
        #endregion

        public void SetValue(object val)
        {
        }

        public object GetValue()
        {
            return null;
        }

        /// <summary>
        /// Untyped access to the template. A value of any other type becomes null through the
        /// as-cast, and CellTemplate accepts that null, leaving the column without a template.
        /// </summary>
        public object DefaultCellTemplate
        {
            get
            {
                return this.CellTemplate;
            }
            set
            {
                this.CellTemplate = value as DataGridViewDevMaskDateBoxCell;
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

        /// <summary>
        /// Explicit IDevColumn members that forward to the inherited layout properties of the same
        /// name, so a change made through the interface changes the column itself.
        /// </summary>
        DataGridViewAutoSizeColumnMode IDevColumn.AutoSizeMode { get => this.AutoSizeMode; set => this.AutoSizeMode = value; }
        int IDevColumn.DividerWidth { get => this.DividerWidth; set => this.DividerWidth = value; }
        float IDevColumn.FillWeight { get => this.FillWeight; set => this.FillWeight = value; }
        int IDevColumn.MinimumWidth { get => this.MinimumWidth; set => this.MinimumWidth = value; }
        int IDevColumn.Width { get => this.Width; set => this.Width = value; }
        string IDevColumn.HeaderText { get => this.HeaderText; set => this.HeaderText = value; }
        string IDevColumn.ToolTipText { get => this.ToolTipText; set => this.ToolTipText = value; }

        private static System.Type columnType = typeof(DataGridViewDevMaskDateBoxColumn);
    }
}
