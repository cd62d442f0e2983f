/*
 * Text cell that carries the IDevCell settings (binding field and component, popup, extra where
 * text, AllowEmpty, theme flag, MaxLength) as plain stored values with no behaviour of their own.
 * The grid makes cells by cloning a template, so Clone copies every setting onto the copy. A new
 * row's cell starts with an empty string, and EditValue reads and writes Value directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    public class DataGridViewDevTextBoxCell : DataGridViewTextBoxCell, IDevCell
    {
        public DataGridViewDevTextBoxCell()
        {
        }

        /// <summary>
        /// New-row cells report an empty string as their default, so code reading an untouched new
        /// row's cell gets "" here.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return ""; }
        }

        /// <summary>
        /// base.Clone makes the copy but knows nothing of these fields, so any field added to this
        /// class must also be copied here, or cells cloned from a column's cell template lose it.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDevTextBoxCell result = (base.Clone() as DataGridViewDevTextBoxCell);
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


        #region 종속성 속성

        private string _BindingField;

        private string _AddWhereQuery;

        [System.ComponentModel.Category("DevComponent")]
        public string AddWhereQuery
        {
            get { return _AddWhereQuery; }
            set
            {
                _AddWhereQuery = value;
            }
        }

        private bool _AllowBaseThema = true;

        [System.ComponentModel.Category("DevComponent")]
        public bool AllowBaseThema
        {
            get { return _AllowBaseThema; }
            set { _AllowBaseThema = value; }
        }

        private bool _AllowEmpty = true;

        [System.ComponentModel.Category("DevComponent")]
        public bool AllowEmpty
        {
            get { return _AllowEmpty; }
            set { _AllowEmpty = value; }
        }

        private string _BindingComponent;

        [System.ComponentModel.Category("DevComponent")]
        public string BindingComponent
        {
            get { return _BindingComponent; }
            set { _BindingComponent = value; }
        }

        /// <summary>
        /// Unlike the other string settings, which start null, BindingPopup starts as an empty
        /// string.
        /// </summary>
        private string _BindingPopup = "";

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopup
        {
            get { return _BindingPopup; }
            set { _BindingPopup = value; }
        }

        private string _BindingPopupField;

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopupField
        {
            get { return _BindingPopupField; }
            set { _BindingPopupField = value; }
        }

        [System.ComponentModel.Category("DevComponent")]
        public string BindingField
        {
            get { return this._BindingField; }
            set { this._BindingField = value; }
        }

        /// <summary>
        /// The default is Int16.MaxValue, 32767, the same limit the check box cell starts with.
        /// </summary>
        private int _MaxLength = Int16.MaxValue;

        [System.ComponentModel.Category("DevComponent")]
        public int MaxLength
        {
            get { return _MaxLength; }
            set { _MaxLength = value; }
        }

        #endregion

        /// <summary>
        /// EditValue is the IDevCell view of the cell's Value, and reads and writes pass straight
        /// through with no conversion.
        /// </summary>
        public object EditValue
        {
            get
            {
                return this.Value;
            }
            set { this.Value = value; }
        }
    }
}
