/*
 * Declares a panel contract with a theme flag, type and data-status strings, query and save names,
 * a data table and a row index.
 */
using System.Windows.Forms;
using System.Data;

namespace Rallelix.Framework.Library
{
    public interface IDevPanel
    {
        bool AllowBaseThema { get; set; }

        string PanelType { get; set; }

        string PanelDataStatus { get; set; }

        string SPQueryName { get; set; }

        string SPSaveName { get; set; }

        DataTable DataSource { get; set; }

        int RowIndex { get; set; }
    }
}
