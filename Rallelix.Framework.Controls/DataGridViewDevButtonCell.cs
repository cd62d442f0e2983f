/*
 * A DataGridView button cell that also carries the binding, popup, query-filter, empty-value,
 * theme and length settings shared by the IDevCell cells. It keeps the button behaviour it
 * inherits. The settings are plain stored values that nothing in this class reads, so any effect
 * comes from code that inspects the cell through IDevCell. Clone copies each of them onto the new
 * cell, and EditValue reads and writes the cell's ordinary Value.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    public class DataGridViewDevButtonCell : DataGridViewButtonCell, IDevCell
    {
        private string _BindingField;
        private string _BindingComponent;
        private string _BindingPopup;
        private string _BindingPopupField;
        private string _AddWhereQuery;
        /// <summary>
        /// By default empty values are allowed and the base theme applies, until a caller turns
        /// either off.
        /// </summary>
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        /// <summary>
        /// 32767 is the default length cap. The setter below accepts any int without a range check.
        /// </summary>
        private int _MaxLength = 32767;

        public DataGridViewDevButtonCell()
            : base()
        {
        }

        /// <summary>
        /// The grid makes each new row's cell by cloning the column template, so a field left out
        /// of this copy would fall back to its default on new cells. The base button cell clones
        /// into an instance of the runtime type, which is why the as-cast yields a usable object.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevButtonCell dataGridViewCell;

            dataGridViewCell = base.Clone() as DataGridViewDevButtonCell;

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
        /// A second name for Value, so reading or writing it is the same as using Value directly.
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

    }
}
