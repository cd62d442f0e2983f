/*
 * Declares two contracts. The first is for a container that exposes its child controls, a theme
 * flag, a view or edit mode, a changed state, and query and save names. The second binds a data
 * table row by index, unbinds with a bool result, deletes a row and clears data.
 */
using System.Windows.Forms;
using System.Data;

namespace Rallelix.Framework.Library
{
    #region "Interfaces"
    public interface IDevContainer
    {
        Control.ControlCollection Controls { get; }

        bool AllowBaseThema { get; set; }

        DataMode DataMode { get; set; }

        DataState DataState { get; set; }

        string SPQueryName { get; set; }

        string SPSaveName { get; set; }
    }

    public interface IDevContainerDataBinder
    {
        void DataBinding(DataTable dtSource, int rowIndex);

        bool DataUnBinding();

        void RowDelete();

        void DataClear();

        DataTable DataSource { get; set; }

        int RowIndex { get; set; }

    }
    #endregion
}
