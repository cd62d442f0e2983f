using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
	#region WebBrowserDev

	/// <summary>
	/// WebBrowser를 상속받아 일부 기능 변경
	/// </summary>
	public class WebBrowserDev : WebBrowser
	{
		#region 멤버변수

		private IContainer components = null;

		#endregion

		#region 함수

		#region 생성자와 소멸자

		public WebBrowserDev()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registering with the container lets the designer's container dispose this control.
		/// </summary>
		public WebBrowserDev(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		#endregion

		#region Dispose()

		protected override void Dispose(bool disposing)
		{
			// Only the component container created in InitializeComponent is disposed here;
			// base.Dispose still runs in every case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region InitializeComponent()

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

		#endregion
	}
	#endregion
	#region DataGridViewDevNumericBoxColumn

	/// <summary>
	/// 데이터그리드 숫자박스 콘트롤
	/// </summary>
	[ToolboxBitmap(typeof(NumericUpDown))]
	public class DataGridViewDevNumericBoxColumn : DataGridViewColumn, IDevColumn
	{
		#region 변수

		private static Type columnType = typeof(DataGridViewDevNumericBoxColumn);
		private string _BindingField;
		private string _BindingComponent;
		private string _BindingPopup;
		private string _BindingPopupField;
		private string _AddWhereQuery;
		private bool _AllowEmpty = true;
		private bool _AllowBaseThema = true;
		private int _MaxLength = 32767;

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
			CellTemplate = new DataGridViewDevNumericBoxCell();

		}

		/// <summary>
		/// ToString 오버라이딩
		/// </summary>
		public override string ToString()
		{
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
			// Copies the column-level settings as well as a separate clone of the cell template,
			// so the copy does not share its template with this column.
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
				return base.CellTemplate as DataGridViewDevNumericBoxCell;
			}
			set
			{
				// Null is allowed; any other cell type throws.
				if (value != null &&
					 value != null &&
					 !(value is DataGridViewDevNumericBoxCell))
				{
					throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewMaskedTextCell");
				}
				base.CellTemplate = value;
			}
		}

		/// <summary>
		/// With this default, the designer does not serialize the sort mode when it is Automatic.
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
				// A null value is stored as an empty string.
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
			get
			{
				// Unlike the other binding properties, this value is kept only on the column and
				// is not passed to the cell template.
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

				CellTemplate.BindingField = value;
				_BindingField = value;
				// The grid's own data binding uses the same field as BindingField.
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

				// Both the cell's MaxLength and the editor's MaxInputLength are set, so the two
				// limits stay equal.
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
				// The format depends on m_ThousandsSeparator; for example, DecimalPlaces 2 gives
				// "N2", which shows 1234.5 as 1,234.50 in cultures using those separators.
				if (m_ThousandsSeparator)
					this.DefaultCellStyle.Format = "N" + value.ToString();
				else
					this.DefaultCellStyle.Format = string.Empty;

				CellTemplate.DecimalPlaces = value;
				m_DecimalPlaces = value;

				// The template only affects rows created later, so cells that already exist are
				// updated one by one.
				if (DataGridView != null)
				{
					if (DataGridView.Rows.Count > 0)
					{
						foreach (DataGridViewRow row in this.DataGridView.Rows)
						{
							// Every cell in this column must be a DataGridViewDevNumericBoxCell,
							// because the result of the as-cast is used without a check.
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
				// The format takes its decimal places from m_DecimalPlaces, so it stays in step
				// with the last DecimalPlaces value that was set.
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
			if (this.CellTemplate != null) this.CellTemplate.Value = val;
		}

		/// <summary>
		/// 값 Get
		/// </summary>
		public object GetValue()
		{
			return this.CellTemplate == null ? null : this.CellTemplate.Value;
		}

		#endregion

		/// <summary>
		/// The IDevColumn members pass straight through to the matching DataGridViewColumn
		/// properties.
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

	#region TabControlDev

	/// <summary>
	/// TabControl 상속받아 일부기능 변경
	/// </summary>
	public class TabControlDev : TabControl, IDevContainer, IDevContainerDataBinder
	{
		#region 멤버변수

		private IContainer components = null;
		private bool allowBaseThema = true;
		private DataTable dataSource = null;
		private DataMode dataMode;
		private DataState dataState;
		/// <summary>
		/// -1 means no row is bound; DataUnBinding and RowDelete throw while it has this value.
		/// </summary>
		private int rowIndex = -1;
		private string spQueryName = "";
		private string spSaveName = "";

		#endregion

		#region 함수

		#region 생성자, 기본값 설정

		public TabControlDev()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			SetDefault();
		}

		public TabControlDev(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			SetDefault();
		}

		/// <summary>
		/// A new container starts in Edit mode with UnChanged state; both constructors call this after
		/// InitializeComponent.
		/// </summary>
		private void SetDefault()
		{
			allowBaseThema = true;
			dataMode = DataMode.Edit;
			dataState = DataState.UnChanged;
		}
		#endregion

		#region Dispose()

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent()

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IDevContainer 구현

		/// <summary>
		/// 테마 사용유무
		/// </summary>
		[Category("DevContainer")]
		public bool AllowBaseThema
		{
			get
			{
				return allowBaseThema;
			}
			set
			{
				allowBaseThema = value;
			}
		}

		/// <summary>
		/// 데이터 테이블
		/// </summary>
		[Browsable(false)]
		public DataTable DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		/// <summary>
		/// 쿼리 저장프로시져 이름
		/// </summary>
		[Category("DevContainer")]
		public string SPQueryName
		{
			get
			{
				return spQueryName;
			}
			set
			{
				spQueryName = value;
			}
		}

		/// <summary>
		/// 저장 저장프로시져 이름
		/// </summary>
		[Category("DevContainer")]
		public string SPSaveName
		{
			get
			{
				return spSaveName;
			}
			set
			{
				spSaveName = value;
			}
		}

		/// <summary>
		/// 데이터 상태
		/// </summary>
		[Category("DevContainer")]
		public DataState DataState
		{
			get
			{
				return dataState;
			}
			set
			{
				dataState = value;
			}
		}

		/// <summary>
		/// 데이터 모드
		/// </summary>
		[Category("DevContainer")]
		public DataMode DataMode
		{
			get
			{
				return dataMode;
			}
			set
			{
				dataMode = value;
			}
		}

		[Browsable(false)]
		public int RowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		/// <summary>
		/// The container is exposed through IDevContainer as its own Controls collection, which
		/// holds the tab pages that the binding methods walk through.
		/// </summary>
		Control.ControlCollection IDevContainer.Controls
		{
			get
			{
				return this.Controls;
			}
		}

		#endregion

		#region 함수(IDevContainerDataBinder 구현)
		/// <summary>
		/// 데이터 바인딩
		/// </summary>
		/// <param name="dtData"></param>
		/// <param name="dtRowIndex"></param>
		public void DataBinding(DataTable dtData, int dtRowIndex)
		{
			// 데이터 바인딩 준비작업
			if (dtData == null)
				throw new Exception("바인딩 하려는 데이터 테이블이 비어있습니다.");

			// Only -1 is rejected here; any other negative index, or one past the last row, fails
			// later when DataBindingPerControl reads the row.
			if (dtRowIndex == -1)
				throw new Exception("바인딩 하려는 데이터 테이블의 줄번호가 없습니다." + "\r\n" + "줄번호 : (" + dtRowIndex.ToString() + ")");

			//Primary Key 초기화
			dtData.PrimaryKey = null;

			//NULL을 허용하지 않는 모든 컬럼에 NULL 허용 상태로 설정
			foreach (DataColumn col in dtData.Columns)
			{
				if (!col.AllowDBNull)
					col.AllowDBNull = true;
			}
			
			//바인딩할 데이터 테이블에 줄이 없는 경우 새 줄 추가
			if (dtData.Rows.Count == 0)
				dtData.Rows.Add(dtData.NewRow());

			// 기존 DataSource 초기화
			dataSource = null;

			// DataSource에 바인딩 할 테이블 설정
			dataSource = dtData;

			// 현재 바인딩 줄 번호 설정
			rowIndex = dtRowIndex;

			// 컨테이너에 포함된 각 컨트롤 바인딩
			DataBindingPerControl(Controls);
		}

		public bool DataUnBinding()
		{
			if (DataSource == null)
				throw new Exception("바인딩된 데이터가 없습니다.");

			if (RowIndex == -1)
				throw new Exception("바인딩된 열 정보가 없습니다.");

			// Gathers the BindingField names of required fields left empty; an empty string means
			// every required field has a value.
			string strErrorItem = "";

			// 컨테이너에 포함된 각 컨트롤 바인딩 해제
			DataUnBindingPerControl(Controls, ref strErrorItem);

			if (strErrorItem != "")
			{
				MessageBox.Show(strErrorItem + " 은 필수 입력항목입니다.");
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// 줄 삭제
		/// </summary>
		public void RowDelete()
		{
			if (dataSource == null)
				throw new Exception("바인딩된 데이터가 없습니다.");

			if (rowIndex == -1)
				throw new Exception("바인딩된 열정보가 없습니다.");

			//데이터 테이블에서 선택한 열을 삭제로 표시한다.
			//참고: DataTable.RowDelete()를 사용하지 마라
			dataSource.Rows[rowIndex].Delete();
			// The index moves back to the previous row; deleting row 0 leaves -1, which makes
			// DataUnBinding and RowDelete throw until DataBinding is called again.
			rowIndex--;
			// The controls show the row now at the index, so writing them back leaves that row as
			// it is instead of copying the deleted row over it.
			if (rowIndex >= 0) DataBindingPerControl(Controls);
		}

		/// <summary>
		/// 현재 바인딩된 DataSource에서 연결된 테이블의 모든 데이터를 제거한다.
		/// </summary>
		public void DataClear()
		{
			if (dataSource == null)
				return;

			// Clear removes every row, so DataBinding adds a fresh blank row and the controls are
			// refilled with empty values; DataMode and DataState are left unchanged.
			dataSource.Clear();
			DataBinding(dataSource, 0);
		}

		/// <summary>
		/// 컨테이너에 포함된 모든 컨트롤의 정보를 지운다.
		/// </summary>
		public void DataClearAll()
		{
			// Only the controls are emptied; the bound table and RowIndex are left as they are.
			DataClearPerControl(Controls);
		}
		#endregion

		#region DataBindingPerControl()

		/// <summary>
		/// 컨트롤 컬렉션에 포함된 각 컨트롤 바인딩
		/// </summary>
		/// <param name="Cons"></param>
		private void DataBindingPerControl(Control.ControlCollection Cons)
		{
			//컨테이너 컨트롤에 포함된 각 컨트롤 바인딩
			foreach (Control control in Cons)
			{
				// The match is on the exact type, so classes derived from LabelDev are not
				// skipped.
				if (control.GetType() == typeof(LabelDev))
					continue;

				IDevControl devControl = control as IDevControl;

				// Only controls that are not IDevControl are searched for children; controls
				// nested inside an IDevControl are never reached.
				if (devControl == null)
				{
					if (control.HasChildren)
						DataBindingPerControl(control.Controls);
				}
				else
				{
					// This needs dataSource to be set, so it is only reached from DataBinding
					// after the table has been assigned.
					int index = dataSource.Columns.IndexOf(devControl.BindingField);

					if (index != -1)
					{
						// 글자수 제한
						if (dataSource.Columns[index].MaxLength > 0)
							devControl.MaxLength = dataSource.Columns[index].MaxLength;

						// 바인딩
						devControl.EditValue = dataSource.Rows[rowIndex][index];
					}
				}
			}
		}
		#endregion

		#region DataUnBindingPerControl()
		/// <summary>
		/// 컨트롤 컬렉션에 포함된 각 컨트롤 바인딩 해제
		/// </summary>
		/// <param name="Cons"></param>
		/// <param name="strErrorItem"></param>
		private void DataUnBindingPerControl(Control.ControlCollection Cons, ref string strErrorItem)
		{
			//컨테이너 컨트롤에 포함된 각 컨트롤 바인딩 해제
			foreach (Control control in Cons)
			{
				if (control.GetType() == typeof(LabelDev))
					continue;

				IDevControl devControl = control as IDevControl;

				if (devControl == null)
				{
					if (control.HasChildren)
						DataUnBindingPerControl(control.Controls, ref strErrorItem);
				}
				else
				{
					// Controls whose BindingField is not a column of the table are skipped and
					// keep their current value.
					int index = dataSource.Columns.IndexOf(devControl.BindingField);

					if (index != -1)
					{
						//공백허용 검사
						if (!devControl.AllowEmpty)
						{
							// Every control's value is still written back below even when a
							// required field is empty, so a false result from DataUnBinding comes
							// after the row has already been updated.
							if (SF.IsNullOrEmpty(devControl.EditValue))
							{
								// Focus moves to each empty required control in turn, so the last
								// one found ends up focused.
								control.Focus();

								// Names are joined with " , ", for example "Name , Tel", and the
								// message becomes "Name , Tel 은 필수 입력항목입니다.".
								if (strErrorItem != "")
									strErrorItem = strErrorItem + " , ";

								// This is set to Changed here and is never reset to UnChanged, so the
								// state stays Changed until the caller changes it.
								strErrorItem = strErrorItem + devControl.BindingField;
							}
						}
						// 데이터를 수정했는지 검사
						if (!SF.IsSameValue(dataSource.Rows[rowIndex][index], devControl.EditValue))
							dataState = DataState.Changed;

						//바인딩
						dataSource.Rows[rowIndex][index] = devControl.EditValue;
					}
				}

			}
		}
		
		#endregion

		#region DataClearPerControl()
		/// <summary>
		/// 컨트롤 컬렉션에 포함된 각 컨트롤의 정보를 지운다.
		/// </summary>
		/// <param name="Cons"></param>
		private void DataClearPerControl(Control.ControlCollection Cons)
		{
			//컨테이너 컨트롤에 포함된 각 컨트롤 바인딩
			foreach (Control control in Cons)
			{
				if (control.GetType() == typeof(LabelDev))
					continue;

				IDevControl devControl = control as IDevControl;

				if (devControl == null)
				{
					if (control.HasChildren)
						DataClearPerControl(control.Controls);
				}
				else
					devControl.EditValue = "";
			}
		}
		#endregion
	}
	#endregion

	#endregion
}
