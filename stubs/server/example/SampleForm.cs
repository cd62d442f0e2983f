using System.Windows.Forms;
using Rallelix.Framework.Controls;
using Rallelix.Framework.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Sample
{
    /// <summary>
    /// Items screen: a condition panel and a grid queried and saved through BP_Sample_Q and
    /// BP_Sample_S; double-clicking the name condition opens the item popup.
    /// </summary>
    public class SampleForm : FrameForm
    {
        public PanelDev panCondition = new PanelDev();
        public TextBoxDev txtItemName = new TextBoxDev();
        public DataGridViewDev grdItem = new DataGridViewDev();

        public SampleForm()
        {
            Text = "품목 관리";
            ButtonQuery = ButtonAdd = ButtonSave = ButtonDelete = true;
            txtItemName.BindingField = "ItemName";
            txtItemName.BindingPopup = "Rallelix.Sample.SamplePopup.dll";
            txtItemName.BindingPopupField = "ItemName";
            txtItemName.Location = new System.Drawing.Point(10, 8);
            panCondition.Height = 40;
            panCondition.Dock = DockStyle.Top;
            panCondition.SPQueryName = "BP_Sample_Q";
            panCondition.Controls.Add(txtItemName);
            grdItem.Dock = DockStyle.Fill;
            grdItem.DataMode = DataMode.Edit;
            grdItem.AutoGenerateField = false;
            grdItem.AllowUserToAddRows = false;
            grdItem.SPQueryName = "BP_Sample_Q";
            grdItem.SPSaveName = "BP_Sample_S";
            grdItem.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemCode", HeaderText = "코드", AllowEmpty = false });
            grdItem.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemName", HeaderText = "품명" });
            grdItem.Columns.Add(new DataGridViewDevNumericBoxColumn { BindingField = "Qty", HeaderText = "수량" });
            grdItem.Columns.Add(new DataGridViewDevComboBoxColumn { BindingField = "UseYN", HeaderText = "사용", BindingComponent = "UseYN" });
            Controls.Add(grdItem);
            Controls.Add(panCondition);
        }

        public override void ClickQuery() { ExecuteProcQuery("Q", grdItem, panCondition); }
        public override void ClickAdd() { GridRowAdd(grdItem); }
        public override void ClickSave() { ExecuteProcSave("S", null, grdItem); }
        public override void ClickDelete() { GridRowDelete(grdItem); }
    }
}
