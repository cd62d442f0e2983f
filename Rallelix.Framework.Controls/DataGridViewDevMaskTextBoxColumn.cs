using System;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Text column whose cells are shown with a display format (Mask).
    /// </summary>
    public class DataGridViewDevMaskTextBoxColumn : DataGridViewDevTextBoxColumn
    {
        public string Mask { get; set; } = "";

        public override object Clone()
        {
            DataGridViewDevMaskTextBoxColumn c = (DataGridViewDevMaskTextBoxColumn)base.Clone();
            c.Mask = Mask;
            return c;
        }
    }
}
