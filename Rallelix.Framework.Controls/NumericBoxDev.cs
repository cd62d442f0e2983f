/*
 * Provides a NumericUpDown that also stores binding metadata, such as field, component, popup,
 * extra where text, max length, and the empty and theme flags, as plain properties. An
 * object-typed EditValue exchanges values with data sources. Reading EditValue returns the current
 * decimal Value. Writing it goes through Convert, which chooses a value inside Minimum..Maximum
 * before it is assigned.
 */
namespace Rallelix.Framework.Controls
{
    #region ?ㅻ쾭濡쒕뵫?듭븵?μ떠??
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using System.ComponentModel;
    using Rallelix.Framework.Library;
    using System.Data;
    #endregion


    public class NumericBoxDev : System.Windows.Forms.NumericUpDown, IDevControl
    {
        #region Members
        // Fields
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The string settings start as "" rather than null.
        /// </summary>
        private string _BindingField = "";
        private string _BindingComponent = "";
        private string _BindingPopup = "";
        private string _BindingPopupField = "";
        private string _AddWhereQuery = "";
        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;
        private int _MaxLength = 32767;


        #endregion

        #region Contructor / Dispose
        public NumericBoxDev() :base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Adds the control to the given container so that disposing the container also disposes
        /// this control. The container must not be null.
        /// </summary>
        public NumericBoxDev(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the components container created in InitializeComponent, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Properity
        [Category("DevComponent")]
        public string BindingField
        {
            get { return this._BindingField; }
            set { this._BindingField = value; }
        }
        [Category("DevComponent")]
        public string BindingComponent
        {
            get { return this._BindingComponent; }
            set { this._BindingComponent = value; }
        }
        [Category("DevComponent")]
        public string BindingPopup
        {
            get { return this._BindingPopup; }
            set { this._BindingPopup = value; }
        }
        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get { return this._AddWhereQuery; }
            set { this._AddWhereQuery = value; }
        }
        [Category("DevComponent")]
        public int MaxLength
        {
            get { return this._MaxLength; }
            set { this._MaxLength = value; }
        }
        [Category("DevComponent")]
        public bool AllowEmpty
        {
            get { return this._AllowEmpty; }
            set { this._AllowEmpty = value; }
        }
        [Category("DevComponent")]
        public bool AllowBaseThema
        {
            get { return this._AllowBaseThema; }
            set { this._AllowBaseThema = value; }
        }
        public object EditValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.Value = Convert(value);
            }
        }
        /// <summary>
        /// Convert maps null, DBNull and "" to Minimum. Other input is parsed with the current
        /// culture and kept between Minimum and Maximum. For example, with Maximum 100, "250"
        /// gives 100.
        /// </summary>
        private decimal Convert(object o)
        {
            decimal val;
            if (o == null || o == DBNull.Value) val = this.Minimum;
            else
            {
                if (o.ToString() == "") val = this.Minimum;
                else
                {
                    // When parsing fails, val keeps the 0 that TryParse writes, and the clamping
                    // below still applies. With Minimum 10 and Maximum 100, "abc" gives 10; with
                    // Minimum -5, it gives 0.
                    decimal.TryParse(o.ToString(), out val);
                    if (val > this.Maximum) val = this.Maximum;
                    if (val < this.Minimum) val = this.Minimum;
                }
            }
            return val;
            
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

        #endregion

        #region IDevControl Members

        /// <summary>
        /// An explicit IDevControl implementation that reads and writes the base control's Enabled.
        /// </summary>
        bool IDevControl.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        #endregion
    }
}
