/*
 * A masked text box for dates, entered as eight digits in year-month-day order, with a month
 * calendar popup. Double-clicking an editable, enabled box creates the calendar just below it, in
 * the coordinates of its form. Picking a date writes its digits back into the box. The calendar
 * losing focus, or a click on the box's parent, disposes the popup. The pCalendar field is the
 * shared state: null means no popup is open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
	/// <summary>
	/// MaskDateEditDev에 대한 요약 설명입니다.
	/// </summary>
	public class MaskDateBoxDev : System.Windows.Forms.MaskedTextBox, IDevControl
	{
		/// <summary>
		/// Holds the open popup calendar, or null when none is shown.
		/// </summary>
		private System.Windows.Forms.MonthCalendar pCalendar;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private string _BindingField = "";
		private string _BindingComponent = "";
		private string _BindingPopup = "";
		private string _BindingPopupField = "";
		private string _AddWhereQuery = "";
		private bool _AllowEmpty = true;
		private bool _AllowBaseThema = true;
		/// <summary>
		/// Mirrors base.MaxLength only when set through the MaxLength property.
		/// </summary>
		private int _MaxLength = 32767;
		public MaskDateBoxDev()
		{
			InitializeComponent();
			SetDefault();
		}

		public MaskDateBoxDev(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			SetDefault();
		}

		private void SetDefault()
		{
			pCalendar = null;
			_AllowBaseThema = true;
			_BindingField = "";
			_AllowEmpty = true;
			// With literals excluded, Text holds just the eight digit slots of this mask, so the
			// stored length is 8.
			Mask = "0000-00-00";
			TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			// Only the field is set here; base.MaxLength is left unchanged.
			_MaxLength = 8;
			Cursor = System.Windows.Forms.Cursors.UpArrow;
			ValidatingType = typeof(System.DateTime);
			InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.DoubleClick += new EventHandler(MaskDateBoxDev_DoubleClick);
		}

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
			get { return _MaxLength; }
			// Keeps the stored value and the underlying text box limit in step.
			set { _MaxLength = value; base.MaxLength = value; }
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
		[Browsable(false)]
		public DataTable DataSourceBinding
		{
			// Always returns null and ignores assignments.
			get { return null; }
			set {}
		}
		public object EditValue
		{
			get { return this.Text; }
			// string.Format turns a null value into an empty string.
			set { this.Text = string.Format("{0}", value);}
		}

		private void MaskDateBoxDev_DoubleClick(object sender, EventArgs e)
		{
			if(!ReadOnly)
			{
				if(!Enabled)
					return;

				// Skips creating a second popup while one is already open.
				if(pCalendar == null)
				{					
					pCalendar = new MonthCalendar();
					pCalendar.Parent = this.FindForm();
					pCalendar.Left = this.Location.X;
					pCalendar.Top = this.Location.Y + this.Height;

					// Adds each ancestor's offset until a control of the form's type is reached.
					// For example, a box at (10,20) with height 21 inside a panel at (100,50) puts
					// the calendar at (110,91).
					Control pC = this.Parent;
					while (pC.GetType() != this.FindForm().GetType())
					{
						pCalendar.Left += pC.Location.X;
						pCalendar.Top += pC.Location.Y;
						if(pC.Parent == null)
							break;
						pC = pC.Parent;
					}

					pCalendar.ShowToday = true;
					pCalendar.Show();
					pCalendar.BringToFront();
					pCalendar.Select();
					pCalendar.Focus();
					// A click on the parent also closes the popup through the same handler.
					if(this.Parent != null)
						this.Parent.Click +=  new EventHandler(Calendar_LostFocus);
					pCalendar.LostFocus += new EventHandler(Calendar_LostFocus);
					pCalendar.DateSelected += new DateRangeEventHandler(Calendar_DateSelected);
				}
			}
		}
		private void Calendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			this.Focus();
			// Invariant digits fill the mask's slots in order, independent of the current culture.
			this.Text = e.Start.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
		}
		private void Calendar_LostFocus(object sender, EventArgs e)
		{
			this.Focus();
			// The handler can run after the popup is already gone, for example from a parent
			// click.
			if(pCalendar == null)
				return;
			// The handler comes off this box's parent, where the double-click handler added it.
			if(this.Parent != null)
				this.Parent.Click -=  new EventHandler(Calendar_LostFocus);
			pCalendar.Dispose();
			// Clearing the field lets the next double-click build a fresh calendar.
			pCalendar = null;
		}

		[Category("DevComponent")]
		public string BindingPopupField
		{
			get { return _BindingPopupField; }
			set { _BindingPopupField = value; }
		}
		/// <summary>
		/// Forwards the interface's Enabled to the control's own Enabled.
		/// </summary>
		bool Rallelix.Framework.Library.IDevControl.Enabled
		{
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}
	}
}
