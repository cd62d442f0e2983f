/*
 * A ComboBox filled from a DataTable, with column 0 as the value and column 1 as the display text.
 * DataSourceBinding copies the given table, can prepend a blank row labelled by AllowEmpty or
 * AddBlankText, applies UserRowFilter to the copy's default view and binds it. EditValue reads and
 * writes SelectedValue, and its setter does nothing until a table has been bound, so
 * DataSourceBinding must come first. The same binding properties as the other Dev controls are
 * held for containers that use IDevControl. After each 0xf window message a border in BorderColor
 * is drawn over the control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Rallelix.Framework.Library;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Rallelix.Framework.Controls
{
	/// <summary>
	/// 콤보박스 컨트롤 입니다.
	/// </summary>
	public class ComboBoxDev : System.Windows.Forms.ComboBox, IDevControl
	{

		private string _BindingField = "";

		private string _BindingComponent = "";

		private string _BindingPopup = "";

		private string _BindingPopupField = "";

		private string _AddWhereQuery = "";

		private bool _AllowEmpty = true;

		private bool _AllowBaseThema = true;

		/// <summary>
		/// Mirrored into the base ComboBox.MaxLength by the MaxLength property.
		/// </summary>
		private int _MaxLength = 32767;

		private bool addBlankLine = true;
		private Color borderColor = System.Drawing.Color.Black;
		private System.ComponentModel.IContainer components = null;
		public ComboBoxDev()
		{
			InitializeComponent();
			SetDefault();
		}
		public ComboBoxDev(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			SetDefault();
		}
		private void SetDefault()
		{
			_BindingField = "";
			_AllowBaseThema = true;
			_AllowEmpty = true;
		}
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		/// <summary>
		/// 연결되어진 필드 이름을 얻어옵니다.
		/// </summary>
		[Category("DevComponent")]
		public string BindingField
		{
			get { return _BindingField; }
			set { _BindingField = value; }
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
		public string AddWhereQuery
		{
			get { return _AddWhereQuery; }
			set { _AddWhereQuery = value; }
		}
		[Category("DevComponent")]
		public int MaxLength
		{
			// Each read writes the stored limit back into the base property, so the base value
			// matches it again even if it was changed through a ComboBox reference.
			get
			{
				base.MaxLength = _MaxLength;
				return _MaxLength;
			}
			set
			{
				base.MaxLength = value;
				_MaxLength = value;
			}
		}
		[Category("DevComponent")]
		public bool AllowEmpty
		{
			get { return _AllowEmpty; }
			set { _AllowEmpty = value; }
		}
		[Category("DevComponent")]
		public bool AllowBaseThema
		{
			get { return _AllowBaseThema; }
			set { _AllowBaseThema = value; }
		}
		/// <summary>
		/// Text of the blank row; empty keeps "-전체-" or "-선택-".
		/// </summary>
		[Category("DevComponent")]
		public string AddBlankText { get; set; } = "";

		/// <summary>
		/// Row filter applied to each table bound through DataSourceBinding.
		/// </summary>
		[Category("DevComponent")]
		public string UserRowFilter { get; set; } = "";

		[Category("DevComponent")]
		public bool AddBlankLine
		{
			get { return addBlankLine; }
			set { addBlankLine = value; }
		}

		public object EditValue
		{
			get
			{
				// Returns an empty string when nothing is selected, so callers never receive null.
				if (this.SelectedValue == null) return "";
				else return this.SelectedValue;
			}
			set
			{
				// Writes made before a table is bound are dropped.
				if (DataSource == null) return;
				// Values are compared as text, so writing the current value again returns here and
				// leaves the selection alone.
				if (string.Format("{0}", this.SelectedValue) == string.Format("{0}", value)) return;
				// Text is cleared before SelectedValue is set, and Update then repaints the
				// control at once.
				this.Text = "";
				this.SelectedValue = value;
				this.Update();
			}
		}
		[Browsable(false)]
		public DataTable DataSourceBinding
		{
			get
			{
				return null;
			}
			// Tables with fewer than two columns are ignored; columns beyond the second are
			// carried along but not shown. Example: a table holding row (A, Apple), with
			// AddBlankLine on and AllowEmpty true, lists -전체- with an empty code, then Apple with
			// code A.
			set
			{
				if (value == null) return;
				if (value.Columns.Count < 2) return;
				// A copy is bound, so the caller's table is left as it is.
				value = value.Copy();
				if (AddBlankLine)
				{
					// A blank row is put at position 0 with an empty code (a text code only),
					// labelled "-전체-" when empty is allowed and "-선택-" otherwise.
					value.PrimaryKey = null;
					foreach (DataColumn col in value.Columns) col.AllowDBNull = true;
					value.Rows.InsertAt(value.NewRow(), 0);
					// When the code column is not text, the blank row keeps a null code.
					if (value.Columns[0].DataType == typeof(string)) value.Rows[0][0] = "";
					if (_AllowEmpty)
						value.Rows[0][1] = "-전체-";
					else
						value.Rows[0][1] = "-선택-";
					// A non-empty AddBlankText replaces either default label.
					if (AddBlankText != "") value.Rows[0][1] = AddBlankText;
				}
				this.ValueMember = value.Columns[0].ColumnName;
				this.DisplayMember = value.Columns[1].ColumnName;

				// The filter is set on the copy's default view before binding, so the blank row is
				// filtered too, and an empty filter shows every row.
				value.DefaultView.RowFilter = UserRowFilter;
				this.DataSource = value;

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

		/// <summary>
		/// 컨트롤에 테두리를 칠합니다.
		/// </summary>
		/// <param name="e"></param>
		protected void OnPaintBorder(PaintEventArgs e)
		{
			Pen pen = new Pen(borderColor);
			e.Graphics.DrawLine(pen, e.ClipRectangle.Location, new Point(e.ClipRectangle.X + this.Width, e.ClipRectangle.Y));
			e.Graphics.DrawLine(pen, e.ClipRectangle.Location, new Point(e.ClipRectangle.X, e.ClipRectangle.Y + this.Height));
			e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X, e.ClipRectangle.Y + this.Height - 1), new Point(e.ClipRectangle.X + this.Width, e.ClipRectangle.Y + this.Height - 1));
			e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X + this.Width - 1, e.ClipRectangle.Y), new Point(e.ClipRectangle.X + this.Width - 1, e.ClipRectangle.Y + this.Height - 1));
			pen.Dispose();

		}
		protected override void WndProc(ref Message m)
		{
			//윈도우에 메시지 처리
			switch (m.Msg)
			{
				// The default handling runs first, then the border is drawn through a new Graphics
				// over what the base drew.
				case 0xf:
					//메시지 처리 상황을 기본값으로
					base.WndProc(ref m);
					//컨트롤의 폼을 클라이언트 사각형으로 표시
					using (Graphics graphics = this.CreateGraphics())
						OnPaintBorder(new PaintEventArgs(graphics, this.ClientRectangle));
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}
		#region 컴포넌트 디자이너에서 생성한 코드
		/// <summary>
		/// 외부 소스에서 Dispose에 정리가 필요하지 않는지 확인하십시오.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The container made in InitializeComponent is disposed only on an explicit dispose;
			// the base call always runs afterwards.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		/// <summary>
		/// Explicit interface member that forwards to Control.Enabled, so callers holding an
		/// IDevControl switch the real control.
		/// </summary>
		bool IDevControl.Enabled
		{
			get
			{
				return this.Enabled;
			}
			set
			{
				this.Enabled = value;
			}
		}
	}

}
