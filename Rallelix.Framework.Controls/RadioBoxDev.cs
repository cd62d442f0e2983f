/*
 * Defines a RadioButton that implements IDevControl, holds the framework's binding settings, and
 * maps its Checked state to two configurable strings. EditValue returns CheckValue or UnCheckValue
 * depending on Checked, and writing EditValue sets Checked only when the value matches one of
 * them. A two-column DataTable assigned to DataSourceBinding can fill both strings. WndProc lets
 * the base class handle each paint message, then draws a one-pixel border in BorderColor over the
 * finished control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using Rallelix.Framework.Library;
namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Windows.Forms RadioButton 을 상속받아 바인딩 속성과 테두리 그리기가 적용된 개발 라디오 버튼입니다. 
    /// </summary>
    public class RadioBoxDev : RadioButton, IDevControl
    {
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets RadioButton
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer 가 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오. 
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region 생성자들

        public RadioBoxDev()
        {
            InitializeComponent();
            SetDefault();
        }

        /// <summary>
        /// Adding itself to the supplied container makes that container dispose the control along
        /// with its other components. A null container throws before any initialization runs.
        /// </summary>
        public RadioBoxDev(System.ComponentModel.IContainer container)
        {
            //
            // Windows.Forms 클래스를 구성하려면 필수적입니다.
            //
            container.Add(this);
            InitializeComponent();
            SetDefault();
        }

        private void SetDefault()
        {
            this._BindingField = "";
            this._AllowBaseThema = true;
            this._AllowEmpty = true;
        }
        #endregion
        #region 변수선언
        /// <summary>
        /// OnPaintBorder reads this color on every paint, so a new BorderColor shows at the next
        /// repaint.
        /// </summary>
        private Color borderColor = Color.Black;

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        #endregion

        #region IDevControl_속성
        /// <summary>
        /// The binding settings from here to BindingPopupField are stored and returned without
        /// checks, for the framework to read through IDevControl.
        /// </summary>
        private string _BindingField = "";

        [System.ComponentModel.Category("DevComponent")]
        public string BindingField
        {
            get { return _BindingField; }
            set { _BindingField = value; }
        }

        private string _BindingComponent = "";

        [System.ComponentModel.Category("DevComponent")]
        public string BindingComponent
        {
            get { return _BindingComponent; }
            set
            {
                _BindingComponent = value;
            }
        }

        private string _BindingPopup = "";

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopup
        {
            get { return _BindingPopup; }
            set
            {
                _BindingPopup = value;
            }
        }

        private string _AddWhereQuery = "";

        [System.ComponentModel.Category("DevComponent")]
        public string AddWhereQuery
        {
            get { return _AddWhereQuery; }
            set
            {
                _AddWhereQuery = value;
            }
        }

        /// <summary>
        /// The default is 32767, the largest Int16 value.
        /// </summary>
        private int _MaxLength = Int16.MaxValue;

        [System.ComponentModel.Category("DevComponent")]
        public int MaxLength
        {
            get { return _MaxLength; }
            set
            {
                _MaxLength = value;
            }
        }

        private bool _AllowEmpty = true;

        [System.ComponentModel.Category("DevComponent")]
        public bool AllowEmpty
        {
            get { return _AllowEmpty; }
            set
            {
                _AllowEmpty = value;
            }
        }

        private bool _AllowBaseThema = true;

        [System.ComponentModel.Category("DevComponent")]
        public bool AllowBaseThema
        {
            get { return _AllowBaseThema; }
            set
            {
                _AllowBaseThema = value;
            }
        }

        private bool addBlankLine = true;

        [System.ComponentModel.Category("DevComponent")]
        public bool AddBlankLine
        {
            get { return addBlankLine; }
            set { addBlankLine = value; }
        }

        /// <summary>
        /// Both check strings start empty. So until they are set, EditValue reads "" in either
        /// state, and writing "" leaves the button unchecked.
        /// </summary>
        private string _CheckValue = "";

        [System.ComponentModel.Category("DefaultValue")]
        public string CheckValue
        {
            get { return _CheckValue; }
            set { _CheckValue = value; }
        }

        private string _UnCheckValue = "";

        [System.ComponentModel.Category("DefaultValue")]
        public string UnCheckValue
        {
            get { return _UnCheckValue; }
            set { _UnCheckValue = value; }
        }

        /// <summary>
        /// The getter turns Checked into one of the two configured strings.
        /// </summary>
        public object EditValue
        {
            get
            {
                if (this.Checked) return _CheckValue; else return _UnCheckValue;
            }
            set
            {
                // The value is compared by its ToString text, so null throws. A value matching
                // neither string leaves Checked unchanged. If both strings are equal, the second
                // test runs last and leaves the button unchecked. For example, with CheckValue "Y"
                // and UnCheckValue "N", writing "Y" checks the button and writing "X" changes
                // nothing.
                if (_CheckValue == value.ToString())
                    this.Checked = true;
                if (_UnCheckValue == value.ToString())
                    this.Checked = false;
            }
        }

        [Browsable(false)]
        public DataTable DataSourceBinding
        {
            get
            {
                return null;
            }

            set
            {
                // The table must have exactly two columns, and any other shape is ignored. Keys
                // are compared after ToUpper, so "true" and "TRUE" both match. The second column's
                // text becomes CheckValue or UnCheckValue, and a later matching row overwrites an
                // earlier one.
                if (value == null) return;
                if (value.Columns.Count != 2) return;
                foreach (DataRow row in value.Rows)
                {
                    if (row[0].ToString().ToUpper() == "TRUE") _CheckValue = row[1].ToString();
                    if (row[0].ToString().ToUpper() == "FALSE") _UnCheckValue = row[1].ToString();
                }
            }
        }

        private string _BindingPopupField = "";

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopupField
        {
            get { return this._BindingPopupField; }
            set { this._BindingPopupField = value; }
        }
        #endregion

        #region
        /// <summary>
        /// Positions come from the clip rectangle, while lengths come from the control's width and
        /// height. Right and bottom lines sit at size minus 1 so they stay inside the drawable
        /// area. One Pen draws all four lines.
        /// </summary>
        protected void OnPaintBorder(PaintEventArgs e)
        {
            // With a 100×20 control and a clip origin of (0,0), the top line runs from (0,0) to
            // (100,0), the left line from (0,0) to (0,20), the bottom line along y=19, and the
            // right line along x=99.
            Pen pen = new Pen(borderColor);
            // Top Position
            e.Graphics.DrawLine(pen, e.ClipRectangle.Location, new Point(e.ClipRectangle.X + this.Width, e.ClipRectangle.Y));
            // Left Position
            e.Graphics.DrawLine(pen, e.ClipRectangle.Location, new Point(e.ClipRectangle.X, e.ClipRectangle.Y + this.Height));
            // Bottom Position
            e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X, e.ClipRectangle.Y + this.Height - 1), new Point(e.ClipRectangle.X + this.Width, e.ClipRectangle.Y + this.Height - 1));
            // Righting Position
            e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X + this.Width - 1, e.ClipRectangle.Y), new Point(e.ClipRectangle.X + this.Width - 1, e.ClipRectangle.Y + this.Height - 1));
            pen.Dispose();
        }

        /// <summary>
        /// On Paint Draw
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // This is the paint message. The base class paints the radio button first, and the
                // border is drawn afterwards so it sits on top of that output.
                case 0x0F:
                    base.WndProc(ref m);
                    // A fresh Graphics from CreateGraphics is used because the paint message
                    // carries no PaintEventArgs. The full ClientRectangle is passed as the clip,
                    // so the border always covers the whole control. The using block disposes the
                    // Graphics once drawing ends.
                    using (Graphics graphics = this.CreateGraphics())
                        OnPaintBorder(new PaintEventArgs(graphics, this.ClientRectangle));
                    break;
                // Every other message goes to the base class unchanged.
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion
    }
}
