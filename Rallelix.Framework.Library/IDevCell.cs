/*
 * Declares the contract for a cell editor: binding and query strings, an empty-allowed flag, a
 * theme flag, a maximum length, and an edit value typed as object.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Rallelix.Framework.Library
{
    public interface IDevCell
    {
        string BindingField { get; set; }
        string BindingComponent { get; set; }
        string BindingPopup { get; set; }
        string BindingPopupField { get; set; }
        string AddWhereQuery { get; set; }

        bool AllowEmpty { get; set; }
        bool AllowBaseThema { get; set; }
        int MaxLength { get; set; }
        object EditValue { get; set; }
    }
}
