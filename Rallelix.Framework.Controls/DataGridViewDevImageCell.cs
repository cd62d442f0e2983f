/*
 * A DataGridView image cell that also carries binding and input settings: field, component, popup,
 * popup field, an extra where query, whether empty is allowed, a theme flag and a maximum length.
 * The grid makes new cells by cloning a template cell, so Clone copies every setting onto the
 * copy. EditValue reads and writes the cell's Value.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Rallelix.Framework.Controls
{
    public class DataGridViewDevImageCell : DataGridViewImageCell, Rallelix.Framework.Library.IDevCell
    {
        public DataGridViewDevImageCell() : base() { }

        public override object Clone()
        {
            // The base Clone creates an instance of this runtime type, so the cast succeeds, but
            // it knows nothing of the fields below.
            DataGridViewDevImageCell cell = base.Clone() as DataGridViewDevImageCell;

            cell._BindingField = this._BindingField;
            cell._BindingComponent = this._BindingComponent;
            cell._BindingPopup = this._BindingPopup;
            cell._BindingPopupField = this._BindingPopupField;
            cell._AddWhereQuery = this._AddWhereQuery;
            cell._AllowEmpty = this._AllowEmpty;
            cell._AllowBaseThema = this._AllowBaseThema;
            cell._MaxLength = this._MaxLength;

            return cell;
        }

        /// <summary>
        /// Defaults: strings are null, both flags are true and MaxLength is 32767. Any field added
        /// here must also be copied in Clone, or cloned cells lose it.
        /// </summary>
        private string _BindingField = null;
        private string _BindingComponent = null;
        private string _BindingPopup = null;
        private string _BindingPopupField = null;
        private string _AddWhereQuery = null;
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        private int _MaxLength = 32767;

        /// <summary>
        /// The Category attribute groups these properties under "DevComponent" in the designer's
        /// property grid.
        /// </summary>
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get { return this._AddWhereQuery; }
            set { this._AddWhereQuery = value; }
        }
        [Category("DevComponent")]
        public bool AllowBaseThema
        {
            get { return this._AllowBaseThema; }
            set { this._AllowBaseThema = value; }
        }
        [Category("DevComponent")]
        public bool AllowEmpty
        {
            get { return this._AllowEmpty; }
            set { this._AllowEmpty = value; }
        }
        [Category("DevComponent")]
        public string BindingComponent
        {
            get { return this._BindingComponent; }
            set { this._BindingComponent = value; }
        }
        [Category("DevComponent")]
        public string BindingPopup
        {
            get { return this._BindingPopup; }
            set { this._BindingPopup = value; }
        }
        [Category("DevComponent")]
        public string BindingPopupField
        {
            get { return this._BindingPopupField; }
            set { this._BindingPopupField = value; }
        }
        [Category("DevComponent")]
        public string BindingField
        {
            get { return this._BindingField; }
            set { this._BindingField = value; }
        }
        [Category("DevComponent")]
        public int MaxLength
        {
            get { return this._MaxLength; }
            set { this._MaxLength = value; }
        }
        /// <summary>
        /// Passes reads and writes straight through to Value, with no conversion.
        /// </summary>
        public object EditValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }
    }
}
