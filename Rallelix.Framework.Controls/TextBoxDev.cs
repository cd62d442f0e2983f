/*
 * A TextBox with a single-line border that implements IDevControl and stores binding names, a
 * where-clause fragment and flags in private fields, all grouped under the "DevComponent" category
 * in the designer. Both constructors run InitializeComponent and then SetDefault. After each
 * WM_PAINT it draws the grey PlaceHolder text while the box is empty. Every text change triggers a
 * repaint so the hint appears and disappears with the content. When EnterSelectAll is set,
 * entering the box selects its whole text.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    public class TextBoxDev : TextBox, IDevControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The container is disposed only on explicit disposal, not from a finalizer, and before
        /// the base control releases its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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


        private string _BindingField = "";
        private string _BindingComponent = "";
        private string _BindingPopup = "";
        private string _BindingPopupField = "";

        private string _AddWhereQuery = "";

        private bool _AllowEmpty = true;
        private bool _AllowBaseThema = true;

        private int _MaxLength = 32767;

        public TextBoxDev()
        {
            InitializeComponent();
            SetDefault();
        }


        /// <summary>
        /// Adding this to the container first means the container disposes it together with its
        /// other components; initialisation then matches the parameterless constructor.
        /// </summary>
        public TextBoxDev(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            SetDefault();
        }

        /// <summary>
        /// Restores three fields to their initial values and sets a flat single-line border; called
        /// after InitializeComponent in both constructors.
        /// </summary>
        private void SetDefault()
        {
            _AllowBaseThema = true;
            _BindingField = "";
            _AllowEmpty = true;

            this.BorderStyle = BorderStyle.FixedSingle;

        }




        #region 속성
        [Category("DevComponent")]
        public string BindingField
        {
            get
            {
                return this._BindingField;
            }
            set
            {
                _BindingField = value;
            }
        }

        [Category("DevComponent")]
        public string BindingComponent
        {
            get
            {
                return this._BindingComponent;
            }
            set
            {
                _BindingComponent = value;
            }
        }

        [Category("DevComponent")]
        public string BindingPopup
        {
            get
            {
                return this._BindingPopup;
            }
            set
            {
                _BindingPopup = value;
            }
        }

        [Category("DevComponent")]
        public string AddWhereQuery
        {
            get
            {
                return this._AddWhereQuery;
            }
            set
            {
                _AddWhereQuery = value;
            }
        }

        /// <summary>
        /// Hides TextBox.MaxLength, starting from 32767, the same default TextBox uses.
        /// </summary>
        [Category("DevComponent")]
        public int MaxLength
        {
            get
            {
                return _MaxLength;
            }

            // Keeps the private copy and the base limit in step. Code that sets MaxLength through
            // a TextBox or TextBoxBase reference changes only the base limit, so this getter can
            // then return an older value.
            set
            {
                _MaxLength = value;
                base.MaxLength = value;
            }
        }

        [Category("DevComponent")]
        public bool AllowEmpty
        {
            get
            {
                return _AllowEmpty;
            }

            set
            {
                _AllowEmpty = value;
            }
        }

        [Category("DevComponent")]
        public bool AllowBaseThema
        {
            get
            {
                return _AllowBaseThema;
            }

            set
            {
                _AllowBaseThema = value;
            }
        }


        public object EditValue
        {
            get
            {
                return this.Text;
            }

            set
            {
                this.Text = value.ToString();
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
                return;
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
        /// Explicit implementation that forwards to Control.Enabled, so the interface and the
        /// control share one enabled state.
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


        private string _PlaceHolder = "";

        /// <summary>
        /// Grey hint drawn inside the box while it is empty.
        /// </summary>
        [Category("DevComponent")]
        public string PlaceHolder
        {
            get { return _PlaceHolder; }
            // Null is stored as "" so the paint check only has to compare against "". Invalidate
            // repaints at once so the new hint shows without waiting for another paint.
            set { _PlaceHolder = value ?? ""; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: the hint is drawn over the box after it has painted itself.
            if (m.Msg == 0x000F && this.Text == "" && _PlaceHolder != "")
            {
                // A fresh Graphics draws over the text box's own painting, left-aligned and
                // vertically centred in the client area. The hint is drawn whether or not the box
                // has focus.
                using (System.Drawing.Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, _PlaceHolder, Font, ClientRectangle, System.Drawing.Color.Gray, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // Without this repaint, the hint would stay on screen after the first character is
            // typed, and would not come back when the box is cleared, until some other paint
            // arrived.
            Invalidate();
        }

        /// <summary>
        /// Selects the whole text when the box takes focus.
        /// </summary>
        [Category("DevComponent")]
        public bool EnterSelectAll { get; set; }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);
            // Selection happens after base.OnEnter, so handlers of the Enter event run before the
            // text is selected.
            if (EnterSelectAll) this.SelectAll();
        }

        [Category("DevComponent")]
        public bool Encrypt { get; set; }
        #endregion
    }
}
