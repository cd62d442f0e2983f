/*
 * A text box column whose template is a DataGridViewDevTextBoxCell, exposing the Dev binding and
 * validation settings as column properties. Each setting is kept on the template, where new rows'
 * cells pick it up by cloning, and is mirrored in a private field that Clone copies. Reading or
 * writing any of them throws InvalidOperationException while the template is null. Setting
 * BindingField also sets DataPropertyName, and setting MaxLength also sets the column's own
 * MaxInputLength. The IDevColumn layout members, SortMode among them, are explicit forwards to the
 * inherited column properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    ///  Represents a text box column hosting DataGridViewDevTextBoxCell cells.
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class DataGridViewDevTextBoxColumn : DataGridViewTextBoxColumn, IDevColumn
    {
        private string _BindingField;
        private string _BindingComponent;
        /// <summary>
        /// Unlike the other mirror fields, this one starts as "" rather than null. The BindingPopup
        /// getter reads the template, not this field.
        /// </summary>
        private string _BindingPopup = "";
        private string _BindingPopupField;
        private string _AddWhereQuery;
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        private int _MaxLength = 32767;

        /// <summary>
        ///  Initializes a new instance of the DataGridViewDevTextBoxColumn class.
        /// </summary>
        public DataGridViewDevTextBoxColumn()
            : base()
        {
            // The template is installed at once, because every Dev property below depends on it.
            this.CellTemplate = new DataGridViewDevTextBoxCell();
        }

        /// <summary>
        ///  Creates an exact copy of this DataGridViewDevTextBoxColumn object.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevTextBoxColumn dataGridViewColumn;

            // The base clone already carries a cloned template, so only the private mirror fields
            // need copying here. Unlike the masked date column, the template is not cloned a
            // second time.
            dataGridViewColumn = base.Clone() as DataGridViewDevTextBoxColumn;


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
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public DataGridViewDevTextBoxCell CellTemplate
        {
            // Yields null both when no template is set and when the base template is of another
            // cell type.
            get
            {
                return base.CellTemplate as DataGridViewDevTextBoxCell;
            }
            set
            {
                // Throw an exception if the value is not a DataGridViewDevTextBoxCell.
                if (value != null &&
                    !(value is DataGridViewDevTextBoxCell))
                {
                    throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevTextBoxCell");
                }
                // Let the DataGridViewColumn class handle the rest.
                base.CellTemplate = value;
            }
        }

        #region Dev Addition Property
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get
            {
                // Getters read the template, not the mirror field.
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

                // BindingField doubles as DataPropertyName, which binds the column to that field
                // of the grid's data source.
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
                this.CellTemplate.MaxInputLength = value;
                this._MaxLength = value;

                // The inherited DataGridViewTextBoxColumn.MaxInputLength also updates the template
                // and the cells already in the grid, so existing rows get the new limit as well as
                // new ones.
                this.MaxInputLength = value;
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
        /// Untyped access to the template. A value of another type becomes null through the as-cast
        /// and clears the template.
        /// </summary>
        public object DefaultCellTemplate
        {
            get
            {
                return this.CellTemplate;
            }
            set
            {
                this.CellTemplate = value as DataGridViewDevTextBoxCell;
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
        /// Explicit IDevColumn members that forward to the inherited properties, so interface
        /// callers change the column itself.
        /// </summary>
        DataGridViewColumnSortMode IDevColumn.SortMode { get => this.SortMode; set => this.SortMode = value; }
        DataGridViewAutoSizeColumnMode IDevColumn.AutoSizeMode { get => this.AutoSizeMode; set => this.AutoSizeMode = value; }
        int IDevColumn.DividerWidth { get => this.DividerWidth; set => this.DividerWidth = value; }
        float IDevColumn.FillWeight { get => this.FillWeight; set => this.FillWeight = value; }
        int IDevColumn.MinimumWidth { get => this.MinimumWidth; set => this.MinimumWidth = value; }
        /// <summary>
        /// The same forwarding as its neighbours, written without the this qualifier.
        /// </summary>
        int IDevColumn.Width { get => Width; set => Width = value; }
        string IDevColumn.HeaderText { get => this.HeaderText; set => this.HeaderText = value; }
        string IDevColumn.ToolTipText { get => this.ToolTipText; set => this.ToolTipText = value; }
    }
}
