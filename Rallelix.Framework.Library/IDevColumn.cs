/*
 * Declares the contract for a grid column: the same binding, query, empty, theme and length
 * members as the cell and control contracts, plus layout and display properties, method-based
 * value access, a cell template and a data table for binding.
 */
using System.Windows.Forms;
using System.Data;

namespace Rallelix.Framework.Library
{
    public interface IDevColumn
    {
        string BindingField { get; set; }
        string BindingComponent { get; set; }
        string BindingPopup { get; set; }
        string BindingPopupField { get; set; }
        string AddWhereQuery { get; set; }
        bool AllowEmpty { get; set; }
        bool AllowBaseThema { get; set; }
        int MaxLength { get; set; }



        /// <summary>
        /// These layout and display members match the names and types of Windows Forms
        /// DataGridViewColumn properties.
        /// </summary>
        System.Windows.Forms.DataGridViewColumnSortMode SortMode { get; set; }
        System.Windows.Forms.DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }
        int DividerWidth { get; set; }
        float FillWeight { get; set; }
        bool Frozen { get; set; }
        int MinimumWidth { get; set; }
        int Width { get; set; }
        System.Windows.Forms.DataGridViewCellStyle DefaultCellStyle { get; set; }
        string HeaderText { get; set; }
        string ToolTipText { get; set; }
        bool Visible { get; set; }

        /// <summary>
        /// Values pass as object both ways, so the runtime type stored is left to the implementer.
        /// </summary>
        void SetValue(object val);
        object GetValue();

        object DefaultCellTemplate { get; set; }
        DataTable DataSourceBinding { get; set; }
    }
}
