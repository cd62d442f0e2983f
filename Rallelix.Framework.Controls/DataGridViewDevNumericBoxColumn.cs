/*
 * Defines a grid column for numeric up/down input whose settings mostly live on its cell template.
 * Nearly every public property reads from and writes to the DataGridViewDevNumericBoxCell
 * template, and the setter also keeps a private copy in the column. The numeric setters then push
 * the new value into every existing row's cell, because cells already created from the template
 * keep their own settings. DecimalPlaces and ThousandsSeparator also rewrite
 * DefaultCellStyle.Format, so whichever of them is set last decides the display format. Clone
 * copies the template and the private fields so that a copied column carries the same settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
	#region DataGridViewDevNumericBoxColumn

	/// <summary>
	/// 데이터그리드 숫자박스 콘트롤
	/// </summary>
	[ToolboxBitmap(typeof(NumericUpDown))]
	public class DataGridViewDevNumericBoxColumn : DataGridViewColumn, IDevColumn
	{
		#region 변수

		/// <summary>
		/// The private fields below are copies of what was last set through the column. Getters
		/// read the cell template instead, and the constructor does not push these defaults into
		/// the template, so until a setter runs the template's own defaults decide what the getters
		/// return.
		/// </summary>
		private static Type columnType = typeof(DataGridViewDevNumericBoxColumn);
		private string _BindingField;
		private string _BindingComponent;
		private string _BindingPopup;
		private string _BindingPopupField;
		private string _AddWhereQuery;
		private bool _AllowEmpty = true;
		private bool _AllowBaseThema = true;
		private int _MaxLength = 32767;

		/// <summary>
		/// The DecimalPlaces and ThousandsSeparator setters read the numeric fields below when they
		/// build the column format, so these fields must stay in step with the template.
		/// </summary>
		private int m_DecimalPlaces = 0;
		private decimal m_Increment = 1;
		private decimal m_Maximum = 999999999999;
		private decimal m_Minimum = 0;
		private bool m_ThousandsSeparator = true;
		private bool m_Hexadecimal = false;
		private LeftRightAlignment m_UpDownAlign = LeftRightAlignment.Left;

		#endregion

		#region 함수(보호된 생성자와 대리자)

		/// <summary>
		/// 생성자
		/// </summary>
		public DataGridViewDevNumericBoxColumn()
		{
			// Every new row cell is produced from this template, so it must exist before any
			// getter or setter below runs; most of them throw when it is null.
			CellTemplate = new DataGridViewDevNumericBoxCell();

		}

		/// <summary>
		/// ToString 오버라이딩
		/// </summary>
		public override string ToString()
		{
			// For example, a column named Amount at position 3 gives
			// "DataGridViewDevNumericBoxColumn { Name=Amount, Index=3 }".
			StringBuilder sb = new StringBuilder(64);
			sb.Append("DataGridViewDevNumericBoxColumn { Name=");
			sb.Append(Name);
			sb.Append(", Index=");
			sb.Append(Index.ToString());
			sb.Append(" }");
			return sb.ToString();
		}

		/// <summary>
		/// 클론
		/// </summary>
		public override object Clone()
		{
			// The base clone yields a new column of this type. Its template is cloned separately
			// so that the original and the copy do not share one cell object. The fields are
			// assigned directly rather than through the setters, so copying does not rewrite the
			// format or touch any rows.
			DataGridViewDevNumericBoxColumn c =
				(DataGridViewDevNumericBoxColumn)base.Clone();
			c.CellTemplate = (DataGridViewDevNumericBoxCell)CellTemplate.Clone();
			c._BindingField = this._BindingField;
			c._BindingComponent = this._BindingComponent;
			c._BindingPopup = this._BindingPopup;
			c._BindingPopupField = this._BindingPopupField;
			c._AddWhereQuery = this._AddWhereQuery;
			c._AllowEmpty = this._AllowEmpty;
			c._AllowBaseThema = this._AllowBaseThema;
			c._MaxLength = this._MaxLength;

			c.m_DecimalPlaces = this.m_DecimalPlaces;
			c.m_Increment = this.m_Increment;
			c.m_Maximum = this.m_Maximum;
			c.m_Minimum = this.m_Minimum;
			c.m_ThousandsSeparator = this.m_ThousandsSeparator;
			c.m_Hexadecimal = this.m_Hexadecimal;
			c.m_UpDownAlign = this.m_UpDownAlign;
			return c;
		}

		#endregion

		#region 속성(public)

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new DataGridViewDevNumericBoxCell CellTemplate
		{
			get
			{
				// The setter admits only this cell type or null, so the cast here yields null only
				// when no template is set.
				return base.CellTemplate as DataGridViewDevNumericBoxCell;
			}
			set
			{
				if (value != null &&
					 !(value is DataGridViewDevNumericBoxCell))
				{
					throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevNumericBoxCell");
				}
				base.CellTemplate = value;
			}
		}

		/// <summary>
		/// Redeclared only to attach the Automatic default value for the designer; the value itself
		/// is passed straight to the base column.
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

		private DataGridViewDevNumericBoxCell MaskedTextCellTemplate
		{
			get
			{
				return CellTemplate;
			}
		}

		#endregion

		#region IDevControl 구현

		/// <summary>
		/// 바인딩시 추가조건 문자열
		/// </summary>
		[Category("DevComponent")]
		public string AddWhereQuery
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.AddWhereQuery;
			}
			set
			{
				// A null query is stored as an empty string, so the template and the field never
				// hold null through this setter.
				if (value == null)
					value = "";

				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				CellTemplate.AddWhereQuery = value;
				_AddWhereQuery = value;
			}
		}

		/// <summary>
		/// 테마 사용유무
		/// </summary>
		[Category("DevComponent")]
		public bool AllowBaseThema
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.AllowBaseThema;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				CellTemplate.AllowBaseThema = value;
				_AllowBaseThema = value;
			}
		}

		/// <summary>
		/// 공백허용 여부
		/// </summary>
		[Category("DevComponent")]
		public bool AllowEmpty
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.AllowEmpty;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				CellTemplate.AllowEmpty = value;
				_AllowEmpty = value;
			}
		}

		/// <summary>
		/// 바인딩 콤포넌트 이름
		/// </summary>
		[Category("DevComponent")]
		public string BindingComponent
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.BindingComponent;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				CellTemplate.BindingComponent = value;
				_BindingComponent = value;
			}
		}

		/// <summary>
		/// 바인딩 팝업 이름
		/// </summary>
		[Category("DevComponent")]
		public string BindingPopup
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.BindingPopup;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				CellTemplate.BindingPopup = value;
				_BindingPopup = value;
			}
		}

		/// <summary>
		/// 팝업 검색필드명
		/// </summary>
		[Category("DevComponent")]
		public string BindingPopupField
		{
			// Unlike its neighbours, this value is kept only in the column field and is never
			// passed to the cell template.
			get
			{
				return _BindingPopupField;
			}
			set
			{
				_BindingPopupField = value;
			}
		}

		/// <summary>
		/// 바인딩 필드
		/// </summary>
		[Category("DevComponent")]
		public string BindingField
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.BindingField;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				// Setting DataPropertyName as well makes the grid's own data binding fill this
				// column from the same field.
				CellTemplate.BindingField = value;
				_BindingField = value;
				DataPropertyName = value;
			}
		}

		/// <summary>
		/// 최대입력수
		/// </summary>
		[Category("DevComponent")]
		public int MaxLength
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				return CellTemplate.MaxLength;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");

				// Both the custom MaxLength and the base MaxInputLength of the template are set,
				// which keeps the length rule the same for either reader.
				CellTemplate.MaxLength = value;
				CellTemplate.MaxInputLength = value;
				_MaxLength = value;
			}
		}

		/// <summary>
		/// 기본 입력 셀
		/// </summary>
		public object DefaultCellTemplate
		{
			get
			{
				return CellTemplate;
			}
			// A value of another type becomes null through the as cast, so this clears the
			// template instead of throwing like the CellTemplate setter does.
			set
			{
				CellTemplate = value as DataGridViewDevNumericBoxCell;
			}
		}

		/// <summary>
		/// 바인딩 데이터 테이블
		/// </summary>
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

		#endregion

		#region 속성(숫자막대 콘트롤 프로퍼티 구현)
		/// <summary>
		/// 소숫점 이하 자리수
		/// </summary>
		[Category("Numeric Properity")]
		public int DecimalPlaces
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.DecimalPlaces;
			}
			set
			{
				// The format comes from the stored m_ThousandsSeparator field, not from the
				// template. For example, 2 places with the separator on gives "N2", which shows
				// 1234.5 as "1,234.50". With the separator off, the format is cleared and the
				// number of places has no effect on it.
				if (m_ThousandsSeparator)
					this.DefaultCellStyle.Format = "N" + value.ToString();
				else
					this.DefaultCellStyle.Format = string.Empty;

				CellTemplate.DecimalPlaces = value;
				m_DecimalPlaces = value;

				// Cells already created for existing rows do not follow later template changes.
				// Each row's cell in this column is therefore updated one by one; a grid with no
				// rows skips the loop.
				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.DecimalPlaces = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Up/Down 버튼 클릭시 증분치
		/// </summary>
		[Category("Numeric Properity")]
		public decimal Increment
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.Increment;
			}
			set
			{
				// From here on, each numeric setter follows the same pattern: it updates the
				// template, the private field and every existing row cell, in that order.
				CellTemplate.Increment = value;
				m_Increment = value;

				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.Increment = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// 최대값
		/// </summary>
		[Category("Numeric Properity")]
		public decimal Maximum
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.Maximum;
			}
			set
			{
				CellTemplate.Maximum = value;
				m_Maximum = value;

				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.Maximum = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// 최소값
		/// </summary>
		[Category("Numeric Properity")]
		public decimal Minimum
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.Minimum;
			}
			set
			{
				CellTemplate.Minimum = value;
				m_Minimum = value;

				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.Minimum = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// 1000단위 표시 여부
		/// </summary>
		[Category("Numeric Properity")]
		public bool ThousandsSeparator
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.ThousandsSeparator;
			}
			set
			{
				// The format is rebuilt from m_DecimalPlaces. For example, 0 places gives "N0",
				// which shows 1234567 as "1,234,567". Turning the separator off clears the format
				// even when decimal places are set.
				if (value)
					this.DefaultCellStyle.Format = "N" + m_DecimalPlaces.ToString();
				else
					this.DefaultCellStyle.Format = string.Empty;

				CellTemplate.ThousandsSeparator = value;
				m_ThousandsSeparator = value;

				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.ThousandsSeparator = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// 십육진수입력 유무
		/// </summary>
		[Category("Numeric Properity")]
		public bool Hexadecimal
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.Hexadecimal;
			}
			set
			{
				// Unlike DecimalPlaces and ThousandsSeparator, this setter leaves
				// DefaultCellStyle.Format as it is.
				CellTemplate.Hexadecimal = value;
				m_Hexadecimal = value;

				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.Hexadecimal = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Up/Down 버튼의 정렬
		/// </summary>
		[Category("Numeric Properity")]
		public LeftRightAlignment UpDownAlign
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewDevNumericBoxColumn: CellTemplate required");

				return CellTemplate.UpDownAlign;
			}
			set
			{
				CellTemplate.UpDownAlign = value;
				m_UpDownAlign = value;

				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							DataGridViewDevNumericBoxCell c = row.Cells[this.Index] as DataGridViewDevNumericBoxCell;
							c.UpDownAlign = value;
						}
					}
				}
			}
		}
		#endregion

		#region 함수(Value값 지정 Get/Set)
		/// <summary>
		/// 값 지정
		/// </summary>
		public void SetValue(object val)
		{
			// Only the template's Value changes here; cells already in rows keep their values.
			// With no template, the call does nothing.
			if (this.CellTemplate != null) this.CellTemplate.Value = val;
		}

		/// <summary>
		/// 값 Get
		/// </summary>
		public object GetValue()
		{
			// Reads the template's Value, not any row cell, and gives null when no template is
			// set.
			return this.CellTemplate == null ? null : this.CellTemplate.Value;
		}

		#endregion

		/// <summary>
		/// The IDevColumn members below pass straight through to the inherited column properties,
		/// so code that sees only the interface still sizes and labels the real grid column.
		/// </summary>
		DataGridViewAutoSizeColumnMode Rallelix.Framework.Library.IDevColumn.AutoSizeMode { get { return this.AutoSizeMode; } set { this.AutoSizeMode = value; } }
		int Rallelix.Framework.Library.IDevColumn.DividerWidth { get { return this.DividerWidth; } set { this.DividerWidth = value; } }
		float Rallelix.Framework.Library.IDevColumn.FillWeight { get { return this.FillWeight; } set { this.FillWeight = value; } }
		int Rallelix.Framework.Library.IDevColumn.MinimumWidth { get { return this.MinimumWidth; } set { this.MinimumWidth = value; } }
		int Rallelix.Framework.Library.IDevColumn.Width { get { return this.Width; } set { this.Width = value; } }
		string Rallelix.Framework.Library.IDevColumn.HeaderText { get { return this.HeaderText; } set { this.HeaderText = value; } }
		string Rallelix.Framework.Library.IDevColumn.ToolTipText { get { return this.ToolTipText; } set { this.ToolTipText = value; } }
	}

	#endregion
}
