/*
 * Defines a Label that implements IDevControl. It holds the framework's binding settings as plain
 * stored properties and maps EditValue to its Text. Both constructors run InitializeComponent and
 * then SetDefault, giving every instance a fixed 100×21 size, no border, a transparent background
 * and middle-right text. Setting DataSourceBinding has no effect, and reading it always returns
 * null. The components container created here is disposed together with the label.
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
    public class LabelDev : Label, IDevControl
    {
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets Label release its
        /// own resources.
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

        /// <summary>
        /// Created by InitializeComponent, so it is non-null after either constructor runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 생성자들

        public LabelDev()
        {
            InitializeComponent();
            SetDefault();
        }

        /// <summary>
        /// Adding itself to the supplied container makes that container dispose the label along
        /// with its other components. A null container throws before any initialization runs.
        /// </summary>
        public LabelDev(System.ComponentModel.IContainer container)
        {
            //
            // Windows.Forms 클래스를 구성하려면 필수적입니다.
            //
            container.Add(this);
            InitializeComponent();
            SetDefault();
        }

        /// <summary>
        /// AutoSize is turned off before Width and Height are set, so the 100×21 size holds instead
        /// of being recomputed from the text.
        /// </summary>
        private void SetDefault()
        {
            this._BindingField = "";
            this._AllowBaseThema = true;
            this.AutoSize = false;
            this.Width = 100;
            this.Height = 21;
            this.BorderStyle = BorderStyle.None;
            this.BackColor = Color.Transparent;
            this.TextAlign = ContentAlignment.MiddleRight;
        }
        #endregion

        #region IDevControl_속성
        /// <summary>
        /// Like the other binding settings below, this value is only stored and returned here. It
        /// is grouped under "DevComponent" in the property grid for the framework to read through
        /// IDevControl.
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

        /// <summary>
        /// Reading returns the current Text. Writing calls ToString on the value, so the value must
        /// not be null, and a number such as 12.5 shows as its ToString text.
        /// </summary>
        public object EditValue
        {
            get { return this.Text; }
            set { this.Text = value.ToString(); }
        }

        /// <summary>
        /// Hidden from the property grid, because this control accepts the binding table but
        /// ignores it.
        /// </summary>
        [Browsable(false)]
        public DataTable DataSourceBinding
        {
            get { return null; }
            set { }
        }

        private string _BindingPopupField = "";

        [System.ComponentModel.Category("DevComponent")]
        public string BindingPopupField
        {
            get { return this._BindingPopupField; }
            set { this._BindingPopupField = value; }
        }
        #endregion
    }
}
