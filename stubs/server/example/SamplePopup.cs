using System.Windows.Forms;
using Rallelix.Framework.Controls;
using Rallelix.Framework.Forms;

namespace Rallelix.Sample
{
    /// <summary>
    /// Item popup: takes the caller's name as its condition, lists the items and hands the chosen
    /// row back on double-click.
    /// </summary>
    public class SamplePopup : PopupBaseForm
    {
        public PanelDev panCondition = new PanelDev();
        public TextBoxDev txtItemName = new TextBoxDev();
        public DataGridViewDev grdItem = new DataGridViewDev();

        public SamplePopup()
        {
            Text = "품목 선택";
            txtItemName.BindingField = "ItemName";
            panCondition.Height = 40;
            panCondition.Dock = DockStyle.Top;
            panCondition.Controls.Add(txtItemName);
            grdItem.Dock = DockStyle.Fill;
            grdItem.ReadOnly = true;
            grdItem.AutoGenerateField = false;
            grdItem.AllowUserToAddRows = false;
            grdItem.SPQueryName = "BP_Sample_Q";
            grdItem.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemCode", HeaderText = "코드" });
            grdItem.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemName", HeaderText = "품명" });
            grdItem.CellDoubleClick += (sender, e) => { SetResult(grdItem); Close(); };
            Controls.Add(grdItem);
            Controls.Add(panCondition);
            Shown += (sender, e) => { SetCondition(panCondition); ExecuteProcQuery("Q", grdItem, panCondition); };
        }
    }
}
