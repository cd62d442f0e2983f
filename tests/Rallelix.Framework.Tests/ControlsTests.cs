using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Rallelix.Framework.Controls;
using Rallelix.Framework.Library;
using Xunit;

namespace Rallelix.Framework.Tests
{
    public class ControlsTests
    {
        public static TheoryData<string> Containers = new TheoryData<string> { "PanelDev", "GroupBoxDev", "SplitContainerDev", "TabControlDev" };

        private static Control MakeContainer(string kind, Control name, Control memo)
        {
            switch (kind)
            {
                case "PanelDev": { PanelDev c = new PanelDev(); c.Controls.Add(name); c.Controls.Add(memo); return c; }
                case "GroupBoxDev": { GroupBoxDev c = new GroupBoxDev(); c.Controls.Add(name); c.Controls.Add(memo); return c; }
                case "SplitContainerDev": { SplitContainerDev c = new SplitContainerDev(); c.Panel1.Controls.Add(name); c.Panel2.Controls.Add(memo); return c; }
                default: { TabControlDev c = new TabControlDev(); TabPage page = new TabPage(); page.Controls.Add(name); page.Controls.Add(memo); c.TabPages.Add(page); return c; }
            }
        }

        private static DataTable Row(string name, string memo)
        {
            DataTable dt = new DataTable("T");
            dt.Columns.Add("Name");
            dt.Columns.Add("Memo");
            dt.Rows.Add(name, memo);
            dt.AcceptChanges();
            return dt;
        }

        [Theory]
        [MemberData(nameof(Containers))]
        public void Container_binds_a_row_writes_edits_back_and_reports_the_change(string kind)
        {
            TextBoxDev txtName = new TextBoxDev { BindingField = "Name", AllowEmpty = false };
            TextBoxDev txtMemo = new TextBoxDev { BindingField = "Memo" };
            Control container = MakeContainer(kind, txtName, txtMemo);
            IDevContainerDataBinder binder = (IDevContainerDataBinder)container;
            IDevContainer state = (IDevContainer)container;
            DataTable dt = Row("kim", "a");

            binder.DataBinding(dt, 0);
            Assert.Equal("kim", txtName.Text);
            Assert.True(binder.DataUnBinding());
            Assert.Equal(DataState.UnChanged, state.DataState);

            txtMemo.Text = "b";
            Assert.True(binder.DataUnBinding());
            Assert.Equal("b", dt.Rows[0]["Memo"]);
            Assert.Equal(DataRowState.Modified, dt.Rows[0].RowState);
            Assert.Equal(DataState.Changed, state.DataState);

            txtName.Text = "";
            bool ok = true;
            Assert.Contains(Dialogs.Close(() => ok = binder.DataUnBinding()), text => text.Contains("Name"));
            Assert.False(ok);

            binder.DataClear();
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("", txtMemo.Text);

            DataTable other = Row("lee", "c");
            binder.DataBinding(other, 0);
            binder.RowDelete();
            Assert.Equal(DataRowState.Deleted, other.Rows[0].RowState);
            Assert.Equal(-1, binder.RowIndex);
        }

        private static Form Show(Control control)
        {
            Form form = new Form();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Dialogs.Pump();
            return form;
        }

        [Fact]
        public void Grid_counts_edited_and_added_rows_and_checks_required_cells()
        {
            DataGridViewDev grid = new DataGridViewDev { AutoGenerateField = false };
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "Code", DataPropertyName = "Code", AllowEmpty = false, HeaderText = "Code" });
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "Qty", DataPropertyName = "Qty" });
            DataTable dt = new DataTable("T");
            dt.Columns.Add("Code");
            dt.Columns.Add("Qty", typeof(int));
            dt.Rows.Add("A", 1);
            dt.Rows.Add("B", 2);
            dt.AcceptChanges();
            using (Form form = Show(grid))
            {
                grid.DT = dt;
                Dialogs.Pump();
                Assert.Equal(2, grid.QueryResultRowCount);
                Assert.Equal(0, grid.ModifiedRow);
                Assert.NotNull(grid.FirstDisplayedCell);

                grid.CurrentCell = grid[1, 1];
                Assert.Equal(2, grid.GetValueInt("Qty"));
                Assert.Equal("A", grid.GetValue(0, "Code"));
                grid.BeginEdit(true);
                grid.EditingControl.Text = "7";
                grid.Commit();
                Assert.Equal(7, dt.Rows[1]["Qty"]);
                dt.Rows.Add(null, 3);
                Assert.Equal(2, grid.ModifiedRow);
                Assert.Equal(DataState.Changed, grid.DataState);

                Dialogs.Pump();
                Assert.False(grid.ValidationCheck());
                Assert.NotEqual("", grid[0, 2].ErrorText);
                Assert.Equal("", grid[0, 0].ErrorText);
                dt.Rows[2]["Code"] = "C";
                Assert.True(grid.ValidationCheck());
            }
        }

        private static object EditCell(DataGridViewColumn column, object start, Action<Control> type)
        {
            DataGridViewDev grid = new DataGridViewDev { AutoGenerateField = false };
            column.DataPropertyName = "V";
            grid.Columns.Add(column);
            DataTable dt = new DataTable("T");
            dt.Columns.Add("V", start.GetType());
            dt.Rows.Add(start);
            using (Form form = Show(grid))
            {
                grid.DT = dt;
                Dialogs.Pump();
                grid.CurrentCell = grid[0, 0];
                Assert.True(grid.BeginEdit(false));
                type(grid.EditingControl);
                grid.Commit();
                return dt.Rows[0]["V"];
            }
        }

        [Fact]
        public void Numeric_date_time_and_mask_date_cells_take_and_give_back_values()
        {
            Assert.Equal(42m, Convert.ToDecimal(EditCell(new DataGridViewDevNumericBoxColumn(), 5m, c =>
            {
                NumericUpDown box = Assert.IsType<DataGridViewDevNumericBoxEditingControl>(c);
                Assert.Equal(5m, box.Value);
                box.Value = 42;
            })));

            DataGridViewDevDateTimeBoxColumn dateColumn = new DataGridViewDevDateTimeBoxColumn();
            Assert.Equal(new DateTime(2026, 3, 4), EditCell(dateColumn, new DateTime(2026, 1, 2), c =>
            {
                DateTimePicker box = Assert.IsType<DataGridViewDevDateTimeBoxEditingControl>(c);
                Assert.Equal(new DateTime(2026, 1, 2), box.Value.Date);
                box.Value = new DateTime(2026, 3, 4);
            }));

            Assert.Equal("20260506", EditCell(new DataGridViewDevMaskDateBoxColumn(), "20260102", c =>
            {
                MaskedTextBox box = Assert.IsType<DataGridViewDevMaskDateBoxEditingControl>(c);
                box.Text = "20260506";
            }));
        }

        [Fact]
        public void ComboBoxDev_and_RadioListBoxDev_select_by_value()
        {
            DataTable codes = new DataTable("UseYN");
            codes.Columns.Add("Code");
            codes.Columns.Add("CodeName");
            codes.Rows.Add("Y", "사용");
            codes.Rows.Add("N", "미사용");
            codes.Rows.Add("X", "폐기");

            ComboBoxDev combo = new ComboBoxDev { AllowEmpty = false, AddBlankText = "-없음-", UserRowFilter = "Code <> 'X'" };
            RadioListBoxDev radio = new RadioListBoxDev { ValueMember = "Code", DisplayMember = "CodeName" };
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Controls.Add(combo);
            panel.Controls.Add(radio);
            using (Form form = Show(panel))
            {
                combo.DataSourceBinding = codes.Copy();
                Assert.Equal(3, combo.Items.Count);
                Assert.Equal("-없음-", ((DataRowView)combo.Items[0])["CodeName"]);
                combo.EditValue = "N";
                Assert.Equal("N", combo.EditValue);
                Assert.Equal("미사용", combo.Text);

                radio.DataSource = codes;
                radio.Value = "N";
                Assert.Equal("N", radio.Value);
                Assert.Equal("미사용", radio.Controls.Cast<RadioButton>().Single(r => r.Checked).Text);
                radio.Value = null;
                Assert.DoesNotContain(radio.Controls.Cast<RadioButton>(), r => r.Checked);
            }
        }
    }
}
