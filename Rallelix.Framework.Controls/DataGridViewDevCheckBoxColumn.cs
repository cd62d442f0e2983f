/*
 * Defines a DataGridView check box column that carries framework binding settings and exposes
 * itself through IDevColumn. Each binding setting is stored on the column's
 * DataGridViewDevCheckBoxCell template and mirrored in a private field. The getters read the
 * template, and Clone reads the private fields. A two-column DataTable can set the TrueValue,
 * FalseValue and IndeterminateValue that the grid stores for checked and unchecked cells. The
 * IDevColumn members pass straight through to the matching DataGridViewColumn properties, so
 * callers holding only the interface can size, sort and label the column.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// The designer toolbox shows the standard CheckBox icon for this column.
    /// </summary>
    [ToolboxBitmap(typeof(CheckBox))]
    public class DataGridViewDevCheckBoxColumn : DataGridViewCheckBoxColumn, IDevColumn
    {
        /// <summary>
        /// Installing the custom cell template here lets every accessor below find a
        /// DataGridViewDevCheckBoxCell right after construction.
        /// </summary>
        public DataGridViewDevCheckBoxColumn()
        {
            this.CellTemplate = new DataGridViewDevCheckBoxCell();
        }
        /// <summary>
        /// DataGridViewColumn.Clone builds the copy and clones the cell template, but the derived
        /// column's private fields start at their initializers. Each mirror field is therefore
        /// copied by hand so the copy keeps the same settings as the source.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevCheckBoxColumn result = (base.Clone() as DataGridViewDevCheckBoxColumn);
            result._BindingField = this._BindingField;
            result._BindingComponent = this._BindingComponent;
            result._BindingPopup = this._BindingPopup;
            result._BindingPopupField = this._BindingPopupField;
            result._AddWhereQuery = this._AddWhereQuery;
            result._AllowEmpty = this._AllowEmpty;
            result._AllowBaseThema = this._AllowBaseThema;
            result._MaxLength = this._MaxLength;
            return result;
        }

        /// <summary>
        /// Hidden from the property grid. The getter uses an "as" cast, so it yields null when the
        /// base template holds another cell type or was set to null.
        /// </summary>
        [Browsable(false)]
        public new DataGridViewDevCheckBoxCell CellTemplate
        {
            get
            {
                return base.CellTemplate as DataGridViewDevCheckBoxCell;
            }
            set
            {
                // Null passes this check and clears the template. After that, every binding
                // property below throws InvalidOperationException until a new template is
                // assigned.
                if (value != null && !(value is DataGridViewDevCheckBoxCell))
                {
                    throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevCheckBoxCell");
                }
                base.CellTemplate = value;
            }
        }

        #region 추가속성

        /// <summary>
        /// These mirror fields are written by the property setters and read only by Clone. The
        /// property getters read the cell template instead.
        /// </summary>
        private string _BindingField;
        private string _BindingComponent;
        private string _BindingPopup;
        private string _BindingPopupField;
        private string _AddWhereQuery;
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        /// <summary>
        /// The default is 32767, the largest Int16 value, even though the field is an int.
        /// </summary>
        private int _MaxLength = Int16.MaxValue;


        [System.ComponentModel.Category("DevComponent")]
        public string AddWhereQuery
        {
            // Every binding property follows this getter pattern: fail when no template is
            // present, otherwise return the template's value. A mirror field is never used as a
            // fallback.
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AddWhereQuery;
            }
            set
            {
                // Null is stored as an empty string, so readers of AddWhereQuery never see null
                // from this setter. The other string settings pass null through unchanged.
                if (value == null) value = "";

                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.AddWhereQuery = value;
                _AddWhereQuery = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public bool AllowBaseThema
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AllowBaseThema;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.AllowBaseThema = value;
                _AllowBaseThema = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public bool AllowEmpty
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.AllowEmpty;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.AllowEmpty = value;
                _AllowEmpty = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public string BindingComponent
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingComponent;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.BindingComponent = value;
                _BindingComponent = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopup
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingPopup;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.BindingPopup = value;
                _BindingPopup = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopupField
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingPopupField;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.BindingPopupField = value;
                _BindingPopupField = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public string BindingField
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.BindingField;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

                // Besides the template and the mirror field, BindingField also becomes
                // DataPropertyName, so the grid binds this column to the data source member of the
                // same name. For example, setting "USE_YN" binds the column to the USE_YN field.
                this.CellTemplate.BindingField = value;
                _BindingField = value;
                this.DataPropertyName = value;
            }
        }

        [System.ComponentModel.Category("DevComponent")]
        public int MaxLength
        {
            get
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                return this.CellTemplate.MaxLength;
            }
            set
            {
                if (this.CellTemplate == null)
                    throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
                this.CellTemplate.MaxLength = value;
                _MaxLength = value;
            }
        }

        #endregion


        #region 값 및 데이터 바인딩

        public void SetValue(object val)
        {
        }

        public object GetValue()
        {
            return null;
        }

        /// <summary>
        /// Exposes the template as an object. The setter's "as" cast turns any other object into
        /// null, which the CellTemplate setter accepts and so clears the template.
        /// </summary>
        public object DefaultCellTemplate
        {
            get { return this.CellTemplate; }
            set { this.CellTemplate = value as DataGridViewDevCheckBoxCell; }
        }

        /// <summary>
        /// The getter always returns null. The setter reads the table only to set the check values,
        /// and the table is not kept.
        /// </summary>
        public DataTable DataSourceBinding
        {
            get { return null; }
            set
            {
                if (value == null) return;
                // The table must have exactly two columns, and any other shape is ignored without
                // error. The first column holds the "TRUE" or "FALSE" key, and the second holds
                // the value to store.
                if (value.Columns.Count != 2) return;
                DataColumn column = value.Columns[0];
                DataColumn column1 = value.Columns[1];
                foreach (DataRow row in value.Rows)
                {
                    // The key is compared after ToUpper, so "true", "True" and "TRUE" all match. A
                    // DBNull key becomes an empty string and matches neither. Later matching rows
                    // overwrite earlier ones.
                    if (row[column].ToString().ToUpper() == "TRUE")
                        this.TrueValue = row[column1];

                    // A FALSE row sets both FalseValue and IndeterminateValue. For example, rows
                    // ("true","Y") and ("False","N") give TrueValue "Y", FalseValue "N" and
                    // IndeterminateValue "N".
                    if (row[column].ToString().ToUpper() == "FALSE")
                    {
                        this.FalseValue = row[column1];
                        this.IndeterminateValue = row[column1];
                    }
                }
            }
        }

        #endregion

        #region IDevColumn

        /// <summary>
        /// The IDevColumn members are explicit implementations, so they are reached only through
        /// the interface, and each simply reads or writes the inherited column property of the same
        /// name.
        /// </summary>
        DataGridViewColumnSortMode IDevColumn.SortMode
        {
            get { return this.SortMode; }
            set { this.SortMode = value; }
        }

        DataGridViewAutoSizeColumnMode IDevColumn.AutoSizeMode
        {
            get { return this.AutoSizeMode; }
            set { this.AutoSizeMode = value; }
        }

        int IDevColumn.DividerWidth
        {
            get { return this.DividerWidth; }
            set { this.DividerWidth = value; }
        }

        float IDevColumn.FillWeight
        {
            get { return this.FillWeight; }
            set { this.FillWeight = value; }
        }

        int IDevColumn.MinimumWidth
        {
            get { return this.MinimumWidth; }
            set { this.MinimumWidth = value; }
        }

        int IDevColumn.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        string IDevColumn.HeaderText
        {
            get { return this.HeaderText; }
            set { this.HeaderText = value; }
        }

        string IDevColumn.ToolTipText { 
            get { return this.ToolTipText; } 
            set { this.ToolTipText = value; } 
        }


        #endregion
    }
}
