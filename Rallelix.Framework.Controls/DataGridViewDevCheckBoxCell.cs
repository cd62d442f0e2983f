using System;
using System.Windows.Forms;
using System.Drawing;
using Rallelix.Framework.Library;
using System.ComponentModel;
using System.Data;
namespace Rallelix.Framework.Controls
{
	/// <summary>
	/// 체크박스 컨트롤 입니다.
	/// </summary>
	public class DataGridViewDevCheckBoxCell : DataGridViewCheckBoxCell, IDevCell
	{
		private string _BindingField;
		private string _BindingComponent;
		private string _BindingPopup;
		private string _BindingPopupField;
		private string _AddWhereQuery;
		private bool _AllowEmpty = true;

		private bool _AllowBaseThema = true;

		private int _MaxLength = 32767;

		public DataGridViewDevCheckBoxCell()
			: base()
		{


		}

		/// <summary>
		/// Cells are cloned from the template for every row, so the extra settings must be copied
		/// here or new rows lose them.
		/// </summary>
		public override object Clone()
		{
			DataGridViewDevCheckBoxCell result = base.Clone() as DataGridViewDevCheckBoxCell;

			result._BindingField = _BindingField;
			result._BindingComponent = _BindingComponent;
			result._BindingPopup = _BindingPopup;
			result._BindingPopupField = _BindingPopupField;
			result._AddWhereQuery = _AddWhereQuery;
			result._AllowEmpty = _AllowEmpty;
			result._AllowBaseThema = _AllowBaseThema;
			result._MaxLength = _MaxLength;
			return result;
		}

		[Category("DevComponent")]
		public string AddWhereQuery
		{
			get { return _AddWhereQuery; }
			set { _AddWhereQuery = value; }
		}
		[Category("DevComponent")]
		public bool AllowBaseThema
		{
			get { return _AllowBaseThema; }
			set { _AllowBaseThema = value; }
		}
		[Category("DevComponent")]
		public bool AllowEmpty
		{
			get { return _AllowEmpty; }
			set { _AllowEmpty = value; }
		}
		[Category("DevComponent")]
		public string BindingComponent
		{
			get { return _BindingComponent; }
			set { _BindingComponent = value; }
		}
		[Category("DevComponent")]
		public string BindingPopup
		{
			get { return _BindingPopup; }
			set { _BindingPopup = value; }
		}
		[Category("DevComponent")]
		public string BindingPopupField
		{
			get { return _BindingPopupField; }
			set { _BindingPopupField = value; }
		}
		[Category("DevComponent")]
		public string BindingField
		{
			get { return _BindingField; }
			set { _BindingField = value; }
		}
		[Category("DevComponent")]
		public int MaxLength
		{
			get { return _MaxLength; }
			set { _MaxLength = value; }
		}

		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			object btmpval = value;

			// Null, DBNull and empty text all count as the FalseValue, so a blank cell shows
			// unchecked.
			if (btmpval == null || btmpval == System.DBNull.Value) btmpval = FalseValue;
			else
				if (string.IsNullOrEmpty(btmpval.ToString())) btmpval = FalseValue;
			if (btmpval == null) return false;

			// The cell is checked only when the value's text equals the TrueValue text, so codes
			// such as "Y" can be stored; without a TrueValue, a true value is checked.
			if (btmpval.ToString() == (TrueValue ?? true).ToString()) return true;
			else return false;
		}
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
		/// The edit starts from the shown check state (Mono's check box cell takes only a bool value
		/// as checked, so a click on a TrueValue cell would check it again).
		/// </summary>
		public override void PrepareEditingCellForEdit(bool selectAll)
		{
			EditingCellFormattedValue = FormattedValue;
			EditingCellValueChanged = true;
		}

		/// <summary>
		/// A checked box stores TrueValue and an unchecked one FalseValue (Mono's check box cell
		/// ignores them when it parses).
		/// </summary>
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			if (formattedValue is bool && TrueValue != null) return (bool)formattedValue ? TrueValue : FalseValue;
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
	}
}
