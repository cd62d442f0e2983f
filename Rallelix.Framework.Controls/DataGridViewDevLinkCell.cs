/*
 * Acts as a link cell that carries the same binding and validation settings as the framework's
 * other grid cells. EditValue reads and writes the cell's Value directly.
 */
using System;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Link cell of DataGridViewDevLinkColumn.
    /// </summary>
    public class DataGridViewDevLinkCell : DataGridViewLinkCell, IDevCell
    {
        public string BindingField { get; set; }
        public string BindingComponent { get; set; }
        public string BindingPopup { get; set; } = "";
        public string BindingPopupField { get; set; }
        public string AddWhereQuery { get; set; }
        public bool AllowEmpty { get; set; } = true;
        public bool AllowBaseThema { get; set; } = true;
        /// <summary>
        /// Defaults to 32767.
        /// </summary>
        public int MaxLength { get; set; } = Int16.MaxValue;

        public object EditValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        public override object Clone()
        {
            // The grid builds new cells by cloning the template cell, so any property not copied
            // here would revert to its default in new rows.
            DataGridViewDevLinkCell c = (DataGridViewDevLinkCell)base.Clone();
            c.BindingField = BindingField; c.BindingComponent = BindingComponent; c.BindingPopup = BindingPopup;
            c.BindingPopupField = BindingPopupField; c.AddWhereQuery = AddWhereQuery; c.AllowEmpty = AllowEmpty;
            c.AllowBaseThema = AllowBaseThema; c.MaxLength = MaxLength;
            return c;
        }
    }
}
