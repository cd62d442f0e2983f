/*
 * Drives a FrameForm subclass through its query, save, delete, panel-binding and popup paths
 * against the service named by Dialogs.Domain and Dialogs.VitualPath, then checks the grid, panel
 * and caller controls after each call. ItemScreen has one condition panel and one edit grid that
 * share the same query and save procedure names, so each test can send conditions from the panel
 * and receive rows in either control. Every test builds its own screen inside a using block. The
 * standalone test relies on its steps running in order, because later queries look for rows that
 * earlier saves wrote.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Rallelix.Framework.Controls;
using Rallelix.Framework.Forms;
using Rallelix.Framework.Library;
using Xunit;

namespace Rallelix.Framework.Tests
{
    /// <summary>
    /// An items screen built from FrameForm as a screen builds it, on the stand-in's BP_Sample_* procedures.
    /// </summary>
    public class ItemScreen : FrameForm
    {
        /// <summary>
        /// Condition panel whose bound controls supply the query parameters; the tests also use it
        /// as a query target, so one returned row is written back into its controls.
        /// </summary>
        public PanelDev panCondition = new PanelDev { SPQueryName = "BP_Sample_Q", SPSaveName = "BP_Sample_S", Dock = DockStyle.Top };
        public TextBoxDev txtItemName = new TextBoxDev { BindingField = "ItemName" };
        /// <summary>
        /// The standalone test expects three items in this list once the screen is shown; Left =
        /// 120 puts it beside the text box in the same panel instead of on top of it.
        /// </summary>
        public ComboBoxDev cboUseYN = new ComboBoxDev { BindingField = "UseYN", BindingComponent = "UseYN", Left = 120 };
        /// <summary>
        /// Columns come from Build because AutoGenerateField is off; with AllowUserToAddRows false,
        /// Rows.Count equals the DT row count, which the standalone test relies on when it expects
        /// two rows after one add.
        /// </summary>
        public DataGridViewDev grdItem = new DataGridViewDev { SPQueryName = "BP_Sample_Q", SPSaveName = "BP_Sample_S", DataMode = DataMode.Edit, AutoGenerateField = false, AllowUserToAddRows = false, Dock = DockStyle.Fill };

        /// <summary>
        /// Build runs after the base constructor, so the service settings passed to FrameForm are
        /// already set when the controls are added.
        /// </summary>
        public ItemScreen(string name, string domain, string vitualPath) : base(name, domain, vitualPath) { Build(); }

        private void Build()
        {
            // ItemCode is the only column that may not be empty, and it is column 0, which the
            // tests read as the first DataPropertyName and reach as grid[0, 0].
            grdItem.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemCode", AllowEmpty = false });
            grdItem.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemName" });
            grdItem.Columns.Add(new DataGridViewDevNumericBoxColumn { BindingField = "Qty" });
            grdItem.Columns.Add(new DataGridViewDevComboBoxColumn { BindingField = "UseYN", BindingComponent = "UseYN" });
            panCondition.Controls.Add(txtItemName);
            panCondition.Controls.Add(cboUseYN);
            // The Fill grid is added before the Top panel so docking gives the panel its strip at
            // the top and the grid the rest of the form.
            Controls.Add(grdItem);
            Controls.Add(panCondition);
        }
    }

    public class FormsTests
    {
        [Fact]
        public void Standalone_screen_loads_its_components_queries_saves_and_deletes_through_the_service()
        {
            using (ItemScreen screen = new ItemScreen("Local", Dialogs.Domain, Dialogs.VitualPath))
            {
                // Show followed by Dialogs.Pump comes before the checks below, which expect the
                // combo list and an empty DT that already has a Qty column.
                screen.Show();
                Dialogs.Pump();
                Assert.Equal(3, screen.cboUseYN.Items.Count);
                Assert.Equal("ItemCode", screen.grdItem.Columns[0].DataPropertyName);
                Assert.Equal(0, screen.grdItem.DT.Rows.Count);
                Assert.True(screen.grdItem.DT.Columns.Contains("Qty"));

                // The condition is a partial item name that must match exactly one row, A001;
                // Single() throws if the query returns none or several.
                screen.txtItemName.Text = "볼";
                Assert.True(screen.ExecuteProcQuery("Q", screen.grdItem, screen.panCondition));
                Assert.Equal("A001", screen.grdItem.DT.Rows.Cast<DataRow>().Single()["ItemCode"]);
                // Same procedure with the panel as both source and target: the matching row fills
                // the panel, so the text box gets the full name and the combo's EditValue becomes
                // Y.
                Assert.True(screen.ExecuteProcQuery("Q", screen.panCondition, screen.panCondition));
                Assert.Equal("볼트", screen.txtItemName.Text);
                Assert.Equal("Y", screen.cboUseYN.EditValue);

                // GridRowAdd appends to DT, so the new row sits at index 1 after the one queried
                // row, and ModifiedRow counts it once its fields are set.
                screen.GridRowAdd(screen.grdItem);
                DataRow added = screen.grdItem.DT.Rows[1];
                added["ItemCode"] = "Z900";
                added["ItemName"] = "볼 베어링";
                added["Qty"] = 3;
                Assert.Equal(1, screen.grdItem.ModifiedRow);
                Assert.Equal(2, screen.grdItem.Rows.Count);
                // A null condition source means only the grid's changed rows are sent; after the
                // save ModifiedRow is expected back at 0.
                Assert.True(screen.ExecuteProcSave("S", null, screen.grdItem));
                Assert.Equal(0, screen.grdItem.ModifiedRow);

                // The new search text occurs only in the added name, so row 0 of the result must
                // be Z900, which shows the save reached the service.
                screen.txtItemName.Text = "베어링";
                Assert.True(screen.ExecuteProcQuery("Q", screen.grdItem, screen.panCondition));
                Assert.Equal("Z900", screen.grdItem.GetValue(0, "ItemCode"));

                // GridRowDelete acts on the current cell's row, so row 0 is made current first;
                // the save sends the deletion and the requery must find no rows.
                screen.grdItem.CurrentCell = screen.grdItem[0, 0];
                screen.GridRowDelete(screen.grdItem);
                Assert.True(screen.ExecuteProcSave("S", null, screen.grdItem));
                Assert.True(screen.ExecuteProcQuery("Q", screen.grdItem, screen.panCondition));
                Assert.Equal(0, screen.grdItem.DT.Rows.Count);
            }
        }

        [Fact]
        public void A_required_condition_left_empty_is_refused_before_any_call()
        {
            // With NoSuchPath as the service path no call could succeed, so the refusal has to
            // come from the check made before calling.
            using (ItemScreen screen = new ItemScreen("Local", Dialogs.Domain, "NoSuchPath"))
            {
                screen.txtItemName.AllowEmpty = false;
                // The thrown message must name the empty field.
                Exception e = Assert.Throws<Exception>(() => screen.ExecuteProcQuery("Q", screen.grdItem, screen.panCondition));
                Assert.Contains("ItemName", e.Message);
                DataTable para = null;
                // With the last argument false the same empty panel yields a parameter table
                // instead of an exception; ParaName is the BindingField with an @ prefix.
                Assert.True(screen.MakeParametersInfomation(screen.panCondition, ref para, false));
                Assert.Equal("@ItemName", para.Rows[0]["ParaName"]);
            }
        }

        [Fact]
        public void Panel_saves_a_changed_row_and_skips_an_unchanged_one()
        {
            using (ItemScreen screen = new ItemScreen("Local", Dialogs.Domain, Dialogs.VitualPath))
            {
                // A panel built outside the screen, fixed to one date and user, with Memo as the
                // only field the test changes.
                PanelDev panel = new PanelDev { SPQueryName = "BP_UserSchedule_Q", SPSaveName = "BP_UserSchedule_S" };
                TextBoxDev date = new TextBoxDev { BindingField = "SchDate", Text = "20300101" };
                TextBoxDev user = new TextBoxDev { BindingField = "UserID", Text = "user1" };
                TextBoxDev memo = new TextBoxDev { BindingField = "Memo" };
                panel.Controls.AddRange(new Control[] { date, user, memo });
                // Login must return one result row before the Tool* calls are made.
                Assert.Equal(1, screen.Login("user1", "user123").ResultRow);
                Assert.True(screen.ToolExecuteProcQuery("Q", panel, panel));
                // The query finds no memo for this date; saving the panel with nothing changed
                // still returns true.
                Assert.Equal("", memo.Text);
                Assert.True(screen.ToolExecuteProcSave("S", null, panel));

                // Changing Memo gives the save a changed value to write; clearing the box and
                // querying again proves the text came back from the service.
                memo.Text = "휴가";
                Assert.True(screen.ToolExecuteProcSave("S", null, panel));
                memo.Text = "";
                Assert.True(screen.ToolExecuteProcQuery("Q", panel, panel));
                Assert.Equal("휴가", memo.Text);

                memo.Text = "";
                // D as the mode removes the schedule, so the following query leaves Memo empty.
                Assert.True(screen.ToolExecuteProcSave("D", null, panel));
                Assert.True(screen.ToolExecuteProcQuery("Q", panel, panel));
                Assert.Equal("", memo.Text);

                // Rows added to a new DataTable stay in the Added state until AcceptChanges, so
                // this save has a row to send; the panel query then reads its memo, and the last D
                // call removes it so the date is free for the next run.
                DataGridViewDev grid = new DataGridViewDev { SPSaveName = "BP_UserSchedule_S", AutoGenerateField = false };
                DataTable rows = new DataTable("T");
                rows.Columns.Add("SchDate");
                rows.Columns.Add("Memo");
                rows.Rows.Add("20300101", "출장");
                grid.DT = rows;
                Assert.True(screen.ExecuteProcSave("S", null, grid));
                Assert.True(screen.ToolExecuteProcQuery("Q", panel, panel));
                Assert.Equal("출장", memo.Text);
                Assert.True(screen.ToolExecuteProcSave("D", null, panel));
            }
        }

        [Fact]
        public void Grid_and_panel_exchange_the_current_row()
        {
            using (ItemScreen screen = new ItemScreen("Local", Dialogs.Domain, Dialogs.VitualPath))
            {
                screen.Show();
                DataTable dt = new DataTable("T");
                dt.Columns.Add("ItemCode");
                dt.Columns.Add("ItemName");
                dt.Columns.Add("Qty", typeof(int));
                dt.Columns.Add("UseYN");
                dt.Rows.Add("A001", "볼트", 1, "Y");
                dt.Rows.Add("A002", "너트", 2, "Y");
                // AcceptChanges marks both rows unchanged, so the ModifiedRow check at the end
                // counts only the edit made through the panel.
                dt.AcceptChanges();
                screen.GridDataBinding("Q", screen.grdItem, dt);
                Dialogs.Pump();
                // Column 0, row 1 makes the second row current, and that is the row
                // GridDataToPanelBinding copies into the panel.
                screen.grdItem.CurrentCell = screen.grdItem[0, 1];

                screen.GridDataToPanelBinding(screen.grdItem, screen.panCondition);
                Assert.Equal("너트", screen.txtItemName.Text);
                screen.txtItemName.Text = "육각 너트";
                // Copying back writes into the same DataTable given to GridDataBinding, so dt
                // itself shows the new name and that row is counted as modified.
                screen.PanelDataToGridBinding(screen.panCondition, screen.grdItem);
                Assert.Equal("육각 너트", dt.Rows[1]["ItemName"]);
                Assert.Equal(1, screen.grdItem.ModifiedRow);
            }
        }

        [Fact]
        public void Popup_takes_its_condition_from_the_callers_and_hands_the_chosen_row_back()
        {
            // Caller controls are matched by BindingPopupField; the code box is empty and the name
            // box holds a partial name used as the condition.
            TextBoxDev callerCode = new TextBoxDev { BindingPopupField = "ItemCode", Text = "" };
            TextBoxDev callerName = new TextBoxDev { BindingPopupField = "ItemName", Text = "너" };
            using (PopupBaseForm popup = new PopupBaseForm())
            {
                PanelDev condition = new PanelDev();
                TextBoxDev name = new TextBoxDev { BindingField = "ItemName" };
                condition.Controls.Add(name);
                DataGridViewDev grid = new DataGridViewDev { AutoGenerateField = false, SPQueryName = "BP_Sample_Q", Dock = DockStyle.Fill };
                grid.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemCode", DataPropertyName = "ItemCode" });
                grid.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "ItemName", DataPropertyName = "ItemName" });
                popup.Controls.Add(grid);
                popup.SetService("Local", Dialogs.Domain, Dialogs.VitualPath);
                popup.Show();
                // alCons holds the callers; SetCondition fills the condition panel's ItemName box
                // from the caller whose BindingPopupField matches.
                popup.alCons = new ArrayList { callerCode, callerName };
                popup.SetCondition(condition);
                Assert.Equal("너", name.Text);

                DataTable dt = new DataTable("T");
                dt.Columns.Add("ItemCode");
                dt.Columns.Add("ItemName");
                dt.Rows.Add("A002", "너트");
                grid.DT = dt;
                Dialogs.Pump();
                // SetResult reads the current row, so row 0 is made current first; each caller
                // receives the column that matches its BindingPopupField.
                grid.CurrentCell = grid[0, 0];
                popup.SetResult(grid);
                Assert.Equal("A002", callerCode.Text);
                Assert.Equal("너트", callerName.Text);

                DataGridViewDev target = new DataGridViewDev { AutoGenerateField = false };
                // A grid cell can be a caller too: its column carries BindingPopupField, and the
                // one blank row gives SetResult a cell to write into.
                target.Columns.Add(new DataGridViewDevTextBoxColumn { BindingPopupField = "ItemName" });
                target.Rows.Add("");
                popup.alCons = new ArrayList { target[0, 0] };
                popup.SetResult(grid);
                Assert.Equal("너트", target[0, 0].Value);
            }
        }
    }
}
