/*
 * Declares the contract for a bindable editor control: the same binding, query, empty, theme and
 * length members as the cell contract, plus an Enabled flag, an object edit value and a data
 * table.
 */
using System.Windows.Forms;
using System.Data;

namespace Rallelix.Framework.Library
{
    public interface IDevControl
    {
        string BindingField { get; set; }
        string BindingComponent { get; set; }
        string BindingPopup { get; set; }
        string BindingPopupField { get; set; }
        string AddWhereQuery { get; set; }
        bool AllowEmpty { get; set; }
        bool AllowBaseThema { get; set; }
        int MaxLength { get; set; }
        bool Enabled { get; set; }

        object EditValue { get; set; }
        DataTable DataSourceBinding { get; set; }
    }
}
