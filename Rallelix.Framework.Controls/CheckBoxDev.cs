/*
 * A CheckBox whose checked state is read and written as one of two text codes through EditValue,
 * so a bound value travels as text rather than as a bool. The codes can be set directly, or taken
 * from a two-column table of TRUE and FALSE rows through DataSourceBinding. The binding properties
 * (field, component, popup, where text, empty allowance) are held for containers that reach the
 * box through IDevControl. The codes should be in place before EditValue is written, because the
 * setter compares against them. After each 0xf window message a one-pixel border in BorderColor is
 * drawn over the control.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Rallelix.Framework.Library;
using System.Drawing;
using System.ComponentModel;
namespace Rallelix.Framework.Controls
{
	/// <summary>
	/// 체크박스 컨트롤 입니다.
	/// </summary>
	public class CheckBoxDev : System.Windows.Forms.CheckBox, IDevControl
	{

		private string _BindingField = "";

		private string _BindingComponent = "";

		private string _BindingPopup = "";

		private string _BindingPopupField = "";

		private string _AddWhereQuery = "";
		private bool _AllowEmpty = true;

		private bool _AllowBaseThema = true;

		private int _MaxLength = 32767;

		private bool addBlankLine = true;
		private Color borderColor = System.Drawing.Color.Black;

		/// <summary>
		/// _CheckValue and _UnCheckValue are the codes EditValue returns for the checked and
		/// unchecked states; both start empty, so until one is set the getter returns an empty
		/// string either way.
		/// </summary>
		private string _CheckValue = "";

		private string _UnCheckValue = "";

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent runs first so the components container exists before the defaults
		/// are applied.
		/// </summary>
		public CheckBoxDev()
		{
			InitializeComponent();

			SetDefault();

		}

		public CheckBoxDev(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			SetDefault();
		}
		/// <summary>
		/// Puts the binding field back to empty and both flags back to true, the same values the
		/// field initializers give.
		/// </summary>
		private void SetDefault()
		{
			_BindingField = "";
			_AllowBaseThema = true;
			_AllowEmpty = true;
		}
		/// <summary>
		/// 테두리의 색상을 나타냅니다.
		/// </summary>
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}
		/// <summary>
		/// 연결되어진 필드를 얻어옵니다.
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
		/// <summary>
		/// 최대 사이즈
		/// </summary>
		[Category("DevComponent")]
		public int MaxLength
		{
			get { return _MaxLength; }
			set { _MaxLength = value; }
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

		[Category("DevComponent")]
		public bool AddBlankLine
		{
			get { return addBlankLine; }
			set { addBlankLine = value; }
		}

		[Category("DefaultValue")]
		public string CheckValue
		{
			get { return _CheckValue; }
			set { _CheckValue = value; }
		}
		[Category("DefaultValue")]
		public string UnCheckValue
		{
			get { return _UnCheckValue; }
			set { _UnCheckValue = value; }
		}
		public object EditValue
		{
			get
			{
				if (this.Checked)
					return _CheckValue;
				else
					return _UnCheckValue;
			}
			// Both sides are compared as text, so an integer 1 matches a code of "1"; CheckValue
			// is tested first, so if both codes are equal a match checks the box.
			set
			{
				// Any value that matches neither code, including an empty string or null, leaves
				// the box unchecked.
				if (_CheckValue == string.Format("{0}", value))
					this.Checked = true;
				else if (_UnCheckValue == string.Format("{0}", value))
					this.Checked = false;
				else
					this.Checked = false;
			}
		}
		/// <summary>
		/// 항목 바인딩 데이터 소스 입니다.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataTable DataSourceBinding
		{
			get
			{
				// Always null; the table is only read for its codes, not kept.
				return null;
			}
			// Only a table of exactly two columns is read; each row whose first cell reads TRUE or
			// FALSE in any letter case supplies the matching code from its second cell, and a
			// later row overrides an earlier one. Example: rows (true, Y) and (False, N) give
			// CheckValue Y and UnCheckValue N; a row (maybe, M) is ignored.
			set
			{

				// 데이터 소스
				if (value == null) return;
				if (value.Columns.Count != 2) return;

				foreach (DataRow item in value.Rows)
				{
					if (item[0].ToString().ToUpper() == "TRUE")
						this._CheckValue = item[1].ToString();
					if (item[0].ToString().ToUpper() == "FALSE")
						this._UnCheckValue = item[1].ToString();

				}

			}
		}

		[Category("DevComponent")]
		public string BindingPopupField
		{
			get { return _BindingPopupField; }
			set { _BindingPopupField = value; }
		}
		/// <summary>
		/// 컨트롤에 테두리를 칠합니다.
		/// </summary>
		/// <param name="e"></param>
		protected void OnPaintBorder(PaintEventArgs e)
		{
			// Lines are placed from the clip origin using the control's full size, so with the
			// client rectangle at (0,0) and a 100 by 20 control the edges fall at y 0, x 0, y 19
			// and x 99.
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
				// The default handling runs first, then the border is drawn through a new
				// Graphics, so it lands over what the base drew.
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


		#region Component Designer generated code
		/// <summary>
		/// 외부 소스에서 Dispose에 정리가 필요하지 않는지 확인하십시오.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The container made in InitializeComponent is disposed only on an explicit dispose;
			// the base call always runs afterwards.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			// 
			// CheckBoxDev
			// 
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
