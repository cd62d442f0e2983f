/*
 * Shows one radio button for each row of a DataTable and exposes the checked row's value through
 * Value and EditValue. Setting DataSource rebuilds the buttons: each button's Text comes from the
 * DisplayMember column and its Tag from the ValueMember column, placed as ListAlign dictates. A
 * button check copies its Tag into Value and raises ValueChanged, while assigning Value unchecks
 * every button and checks those whose Tag text matches. ValueMember, DisplayMember and ListAlign
 * are read only while the buttons are built, so they must be set before DataSource.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Rallelix.Framework.Library;
namespace Rallelix.Framework.Controls
{
	public class RadioListBoxDev : UserControl, IDevControl
	{
		/// <summary>
		/// Backing delegate for ValueChanged, raised only when a button becomes checked.
		/// </summary>
		event EventHandler m_ValueChanged;
		public event EventHandler ValueChanged {
			add {
				m_ValueChanged += value;
			}
			remove {
				m_ValueChanged -= value;
			}
		}
		string _BindingField = "";
		string _BindingComponent = "";
		string _BindingPopup = "";
		string _BindingPopupField = "";
		string _AddWhereQuery = "";
		bool _AllowEmpty = true;
		bool _AllowBaseThema = true;
		int _MaxLength = 32767;

		string m_ValueMember;
		string m_DisplayMember;
		DataTable m_DataSource = null;
		object m_Value = null;
		ListAlign m_ListAlign = ListAlign.Auto;
		System.ComponentModel.IContainer components = null;
		public RadioListBoxDev()
		{
			InitializeComponent();
			DrawRadioButton();
		}
		[System.ComponentModel.DefaultValue(ListAlign.Auto)]
		[System.ComponentModel.Category("BindingInfo")]
		public ListAlign ListAlign {
			get { return m_ListAlign; }
			set { m_ListAlign = value; }
		}
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("BindingInfo")]
		public string ValueMember {
			get { return m_ValueMember; }
			set { m_ValueMember = value; }
		}

		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("BindingInfo")]
		public string DisplayMember {
			get { return m_DisplayMember; }
			set { m_DisplayMember = value; }
		}
		/// <summary>
		/// Assigning a table, or null, immediately discards and recreates every button.
		/// </summary>
		public DataTable DataSource {
			get { return m_DataSource; }
			set {
				m_DataSource = value;
				DrawRadioButton();
			}
		}
		void DrawRadioButton()
		{
			// Disposes the old buttons before clearing, walking backward because a disposed child
			// leaves the Controls collection.
			for (int i = this.Controls.Count - 1; i >= 0; i--) this.Controls[i].Dispose();
			this.Controls.Clear();
			RadioButton chk;
			// With no table a single placeholder button shows the control's Name; it has no Tag,
			// so checking it sets Value to null.
			if (m_DataSource == null) {
				chk = new RadioButton();
				chk.Text = this.Name;
				chk.AutoSize = true;
				chk.Visible = true;
				chk.Parent = this;
				chk.Show();
				chk.CheckedChanged += new EventHandler(chk_CheckedChanged);
				this.Controls.Add(chk);
			} else {
				// An index stays -1 when its column is absent, and the matching Tag or Text is
				// then left unset.
				int valueColumnIdx = -1;
				int displayColumnIdx = -1;
				if (m_DataSource.Columns.Contains(m_ValueMember)) {
					valueColumnIdx = m_DataSource.Columns.IndexOf(m_ValueMember==null?"":m_ValueMember);
				}
				if (m_DataSource.Columns.Contains(m_DisplayMember==null?"":m_DisplayMember)) {
					displayColumnIdx = m_DataSource.Columns.IndexOf(m_DisplayMember);
				}

				int chkIdx = 0;
				int tabIdx = 0;

				int startX = 0;
				int startY = 0;
				
				foreach (DataRow dr in m_DataSource.Rows) {

					chk = new RadioButton();
					chk.AutoSize = true;
					chk.Name = "chk" + chkIdx++;
					chk.TabIndex = tabIdx++;
					chk.UseVisualStyleBackColor = true;
					if (valueColumnIdx > -1) {
						chk.Tag = dr[valueColumnIdx].ToString();
					}
					if (displayColumnIdx > -1) {
						chk.Text = dr[displayColumnIdx].ToString();
					}
					chk.CheckedChanged += new EventHandler(chk_CheckedChanged);
					chk.Parent = this;
					chk.Show();
					this.Controls.Add(chk);

					// The button is placed before its size is added, because AutoSize gives its
					// width only once it has a parent.
					chk.Location = new Point(startX, startY);
					// Auto wraps using the current button's width as a guess for the next one:
					// with a 200-wide control and 80-wide buttons, the second lands at (90,0),
					// then 180+80 exceeds 200, so the third goes to (0,25).
					if (m_ListAlign == ListAlign.Auto) {
						startX = startX + chk.Width + 10;
						if (startX > 0 && startX + chk.Width > this.Width) {
							startX = 0;
							startY += 25;
						}
					} else if (m_ListAlign == ListAlign.Horizontal) {
						startX = startX + chk.Width + 10;
						startY = 0;
					} else if (m_ListAlign == ListAlign.Vertical) {
						startX = 0;
						startY += 25;
					}
				}
			}
			this.Update();
		}
		void chk_CheckedChanged(object sender, EventArgs e)
		{
			// Every change clears the value; only the button turning checked sets it again, so an
			// uncheck never fires ValueChanged.
			m_Value = null;
			RadioButton rdo = sender as RadioButton;
			if (rdo.Checked == true) {
				m_Value = rdo.Tag;
				if (m_ValueChanged != null)
					m_ValueChanged(this, new EventArgs());
			}
		}
		public object Value {
			get {
				return m_Value;
			}
			set {
				ValueBinding(value);
			}
		}
		/// <summary>
		/// Unchecking each button also clears m_Value through chk_CheckedChanged.
		/// </summary>
		void ValueInit()
		{
			RadioButton chk;
			foreach (Control ctrl in this.Controls) {
				chk = ctrl as RadioButton;
				chk.Checked = false;
			}
		}
		/// <summary>
		/// A null value leaves all buttons unchecked; otherwise matching compares text, so 5 and
		/// "5" both select a Tag of "5".
		/// </summary>
		void ValueBinding(object value)
		{
			ValueInit();
			RadioButton chk;
			if (value == null)
				return;
			foreach (Control ctrl in this.Controls) {
				chk = ctrl as RadioButton;

				if (chk.Tag != null && chk.Tag.ToString() == value.ToString())
					chk.Checked = true;
			}

			this.Update();
		}
		#region control inerface처리

		[System.ComponentModel.Category("DevComponent")]
		public string BindingField {
			get { return _BindingField; }
			set { _BindingField = value; }
		}
		[System.ComponentModel.Category("DevComponent")]
		public string BindingComponent {
			get { return _BindingComponent; }
			set { _BindingComponent = value; }
		}
		[System.ComponentModel.Category("DevComponent")]
		public string BindingPopup {
			get { return _BindingPopup; }
			set { _BindingPopup = value; }
		}

		[System.ComponentModel.Category("DevComponent")]
		public string AddWhereQuery {
			get { return _AddWhereQuery; }
			set { _AddWhereQuery = value; }
		}
		[System.ComponentModel.Category("DevComponent")]
		public int MaxLength {
			get { return _MaxLength; }
			set { _MaxLength = value; }
		}
		[System.ComponentModel.Category("DevComponent")]
		public bool AllowEmpty {
			get { return _AllowEmpty; }
			set { _AllowEmpty = value; }
		}
		[System.ComponentModel.Category("DevComponent")]
		public bool AllowBaseThema {
			get { return _AllowBaseThema; }
			set { _AllowBaseThema = value; }
		}
		/// <summary>
		/// Implemented explicitly so the interface member maps onto the control's own Enabled.
		/// </summary>
		bool IDevControl.Enabled {
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}
		/// <summary>
		/// EditValue forwards to Value, so both share the same get and set behaviour.
		/// </summary>
		public object EditValue {
			get { return this.Value; }
			set { this.Value = value; }
		}
		/// <summary>
		/// Hidden from the designer; the getter always returns null and assigned tables are
		/// discarded.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DataTable DataSourceBinding {
			get { return null; }
			set { return; }
		}
		[System.ComponentModel.Category("DevComponent")]
		public string BindingPopupField {
			get { return _BindingPopupField; }
			set { _BindingPopupField = value; }
		}
		#endregion
		
		#region Component Designer generated code
		
		/// <summary>
		/// Disposes the designer container; the child buttons are released by the base Control
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		
		#endregion
	}
}
