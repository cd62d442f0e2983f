/*
 * Exercises the data-aware controls without the server. It covers binding one row to the editors
 * of each container kind, the grid's row counts, editing and required-cell checks, the typed grid
 * cells, selection by value in combo and radio lists, and odd values given to the numeric, check
 * and picture boxes. Controls that need a window handle or cell rectangles are docked into a form
 * that Show opens and pumps. The grid tests edit through BeginEdit, the editing control and
 * Commit, then read the DataTable to see what was written back.
 */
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
        /// <summary>
        /// Each entry runs the container theory once, so all four kinds must pass the same binding
        /// rules.
        /// </summary>
        public static TheoryData<string> Containers = new TheoryData<string> { "PanelDev", "GroupBoxDev", "SplitContainerDev", "TabControlDev" };

        /// <summary>
        /// The SplitContainerDev case puts name in Panel1 and the other controls in Panel2. The
        /// TabControlDev case puts them all on one page. Binding must therefore reach editors
        /// inside nested panels and pages. Any kind not listed falls to the TabControlDev case.
        /// </summary>
        private static Control MakeContainer(string kind, Control name, params Control[] rest)
        {
            switch (kind)
            {
                case "PanelDev": { PanelDev c = new PanelDev(); c.Controls.Add(name); c.Controls.AddRange(rest); return c; }
                case "GroupBoxDev": { GroupBoxDev c = new GroupBoxDev(); c.Controls.Add(name); c.Controls.AddRange(rest); return c; }
                case "SplitContainerDev": { SplitContainerDev c = new SplitContainerDev(); c.Panel1.Controls.Add(name); c.Panel2.Controls.AddRange(rest); return c; }
                default: { TabControlDev c = new TabControlDev(); TabPage page = new TabPage(); page.Controls.Add(name); page.Controls.AddRange(rest); c.TabPages.Add(page); return c; }
            }
        }

        /// <summary>
        /// AcceptChanges leaves the row Unchanged, so any Modified state seen later comes from the
        /// binding writing values back.
        /// </summary>
        private static DataTable Row(string name, string memo)
        {
            DataTable dt = new DataTable("T");
            dt.Columns.Add("Name");
            dt.Columns.Add("Memo");
            dt.Columns.Add("Qty", typeof(int));
            dt.Columns.Add("Kind");
            dt.Rows.Add(name, memo, 250, "A");
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// Arguments are read as code and name pairs. Codes("A", "가", "B", "나") gives two rows, A
        /// with 가 and B with 나. An odd count makes codeAndName[i + 1] throw on the last pair.
        /// </summary>
        private static DataTable Codes(params string[] codeAndName)
        {
            DataTable codes = new DataTable("Codes");
            codes.Columns.Add("Code");
            codes.Columns.Add("CodeName");
            for (int i = 0; i < codeAndName.Length; i += 2) codes.Rows.Add(codeAndName[i], codeAndName[i + 1]);
            return codes;
        }

        [Theory]
        [MemberData(nameof(Containers))]
        public void Container_binds_a_row_writes_edits_back_and_reports_the_change(string kind)
        {
            // Name is the required field here. Emptying it later is what makes unbinding fail.
            TextBoxDev txtName = new TextBoxDev { BindingField = "Name", AllowEmpty = false };
            TextBoxDev txtMemo = new TextBoxDev { BindingField = "Memo" };
            NumericBoxDev numQty = new NumericBoxDev { BindingField = "Qty", Maximum = 1000 };
            RadioListBoxDev rdoKind = new RadioListBoxDev { BindingField = "Kind", ValueMember = "Code", DisplayMember = "CodeName" };
            rdoKind.DataSource = Codes("A", "가", "B", "나");
            Control container = MakeContainer(kind, txtName, txtMemo, numQty, rdoKind);
            IDevContainerDataBinder binder = (IDevContainerDataBinder)container;
            IDevContainer state = (IDevContainer)container;
            DataTable dt = Row("kim", "a");

            // Binding and then unbinding with no edits must return true and leave the container's
            // state UnChanged.
            binder.DataBinding(dt, 0);
            Assert.Equal("kim", txtName.Text);
            Assert.Equal(250m, numQty.Value);
            Assert.Equal("A", rdoKind.Value);
            Assert.True(binder.DataUnBinding());
            Assert.Equal(DataState.UnChanged, state.DataState);

            // Each edited editor writes back to its own column. Qty comes back as the int 300, and
            // the row turns Modified.
            txtMemo.Text = "b";
            numQty.Value = 300;
            rdoKind.Value = "B";
            Assert.True(binder.DataUnBinding());
            Assert.Equal("b", dt.Rows[0]["Memo"]);
            Assert.Equal(300, dt.Rows[0]["Qty"]);
            Assert.Equal("B", dt.Rows[0]["Kind"]);
            Assert.Equal(DataRowState.Modified, dt.Rows[0].RowState);
            Assert.Equal(DataState.Changed, state.DataState);

            txtName.Text = "";
            // ok starts true, so the assertion after the call proves that DataUnBinding returned
            // false. The message raised must name the empty field.
            bool ok = true;
            Assert.Contains(Dialogs.Close(() => ok = binder.DataUnBinding()), text => text.Contains("Name"));
            Assert.False(ok);

            // DataClear empties the editors but keeps the bound row in the table.
            binder.DataClear();
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("", txtMemo.Text);
            txtMemo.Text = "c";
            // Only the TabControlDev and PanelDev cases call DataClearAll, so only they check that
            // it empties the box.
            if (container is TabControlDev tab) tab.DataClearAll();
            if (container is PanelDev panel) panel.DataClearAll();
            if (kind == "TabControlDev" || kind == "PanelDev") Assert.Equal("", txtMemo.Text);

            DataTable two = Row("kim", "a");
            two.Rows.Add("lee", "c", 100, "B");
            two.AcceptChanges();
            // Bound to the second row, RowDelete moves the editors to the first row, kim.
            // Unbinding then writes to that row, whose memo must still be "a".
            binder.DataBinding(two, 1);
            binder.RowDelete();
            Assert.Equal("kim", txtName.Text);
            Assert.True(binder.DataUnBinding());
            Assert.Equal("a", two.Rows[0]["Memo"]);

            DataTable other = Row("lee", "c");
            binder.DataBinding(other, 0);
            // The only row was accepted, so the delete marks it Deleted instead of removing it,
            // and RowIndex becomes -1.
            binder.RowDelete();
            Assert.Equal(DataRowState.Deleted, other.Rows[0].RowState);
            Assert.Equal(-1, binder.RowIndex);
        }

        /// <summary>
        /// A shown, docked form gives the control a handle and gives the grid cells their display
        /// rectangles. The caller disposes the form through its using block.
        /// </summary>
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
            // Code is required. UseYN shows names for Y and N. Chk's code table pairs TRUE with Y
            // and FALSE with N, so a checked cell stores "Y". Flag is a plain bool column.
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "Code", DataPropertyName = "Code", AllowEmpty = false, HeaderText = "Code" });
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { BindingField = "Qty", DataPropertyName = "Qty" });
            grid.Columns.Add(new DataGridViewDevComboBoxColumn { BindingField = "UseYN", DataSourceBinding = Codes("Y", "사용", "N", "미사용") });
            grid.Columns.Add(new DataGridViewDevCheckBoxColumn { BindingField = "Chk", DataPropertyName = "Chk", DataSourceBinding = Codes("TRUE", "Y", "FALSE", "N") });
            grid.Columns.Add(new DataGridViewDevCheckBoxColumn { DataPropertyName = "Flag" });
            DataTable dt = new DataTable("T");
            dt.Columns.Add("Code");
            dt.Columns.Add("Qty", typeof(int));
            dt.Columns.Add("UseYN");
            dt.Columns.Add("Chk");
            dt.Columns.Add("Flag", typeof(bool));
            // Row A gives no Flag, so its cell holds DBNull, which must show as unchecked.
            dt.Rows.Add("A", 1, "Y", "N");
            dt.Rows.Add("B", 2, "Y", "Y", true);
            dt.AcceptChanges();
            using (Form form = Show(grid))
            {
                grid.DT = dt;
                Dialogs.Pump();
                // Both rows were accepted before loading, so two rows are counted and none is
                // modified.
                Assert.Equal(2, grid.QueryResultRowCount);
                Assert.Equal(0, grid.ModifiedRow);
                Assert.NotNull(grid.FirstDisplayedCell);
                Assert.Equal(false, grid[4, 0].FormattedValue);
                Assert.Equal(true, grid[4, 1].FormattedValue);

                // GetValueInt reads the current row, row 1, giving 2. GetValue(0, "Code") reads
                // row 0. Typing 7 and committing stores the int 7.
                grid.CurrentCell = grid[1, 1];
                Assert.Equal(2, grid.GetValueInt("Qty"));
                Assert.Equal("A", grid.GetValue(0, "Code"));
                grid.BeginEdit(true);
                grid.EditingControl.Text = "7";
                grid.Commit();
                Assert.Equal(7, dt.Rows[1]["Qty"]);

                // A row with a null Code makes two changed rows: the Qty edit on row 1 and this
                // added row.
                dt.Rows.Add(null, 3);
                Assert.Equal(2, grid.ModifiedRow);
                Assert.Equal(DataState.Changed, grid.DataState);

                Dialogs.Pump();
                // Only the added row's empty required Code gets an error text. Filling it in makes
                // the check pass.
                Assert.False(grid.ValidationCheck());
                Assert.NotEqual("", grid[0, 2].ErrorText);
                Assert.Equal("", grid[0, 0].ErrorText);
                dt.Rows[2]["Code"] = "C";
                Assert.True(grid.ValidationCheck());

                grid.CurrentCell = grid[2, 0];
                grid.BeginEdit(true);
                ComboBox combo = (ComboBox)grid.EditingControl;
                // The combo editor shows the name for the stored Y. Choosing the other name stores
                // N.
                Assert.Equal("사용", combo.Text);
                combo.SelectedIndex = combo.FindStringExact("미사용");
                grid.Commit();
                Assert.Equal("N", dt.Rows[0]["UseYN"]);

                // Each checkbox cell is clicked at its centre through Control's protected mouse
                // handlers. Invoke on these virtual methods runs the grid's overrides. Row 0 goes
                // from N to Y and row 1 from Y to N, after which row 0 shows as checked.
                foreach (int row in new[] { 0, 1 })
                {
                    grid.CurrentCell = grid[3, row];
                    System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(3, row, false);
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                    foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                        typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                    grid.Commit();
                }
                Assert.Equal("Y", dt.Rows[0]["Chk"]);
                Assert.Equal("N", dt.Rows[1]["Chk"]);
                Assert.Equal(true, grid[3, 0].FormattedValue);
            }
        }

        /// <summary>
        /// Binds a one-column grid to column V, typed like start. It edits the only cell with the
        /// given action, commits, and returns what the table then holds. BeginEdit must return
        /// true, or the action would get no editing control.
        /// </summary>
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
            DataGridViewDevNumericBoxColumn numericColumn = new DataGridViewDevNumericBoxColumn();
            // Setting the formatted value "6" moves Value to 6, but the Text "7" typed last is
            // what Commit stores.
            Assert.Equal(7m, Convert.ToDecimal(EditCell(numericColumn, 5m, c =>
            {
                NumericUpDown box = Assert.IsType<DataGridViewDevNumericBoxEditingControl>(c);
                Assert.Equal(5m, box.Value);
                ((IDataGridViewEditingControl)box).EditingControlFormattedValue = "6";
                Assert.Equal(6m, box.Value);
                box.Text = "7";
            })));
            // SetValue and GetValue on the column itself must give back 3 without any grid.
            numericColumn.SetValue(3m);
            Assert.Equal(3m, numericColumn.GetValue());

            DataGridViewDevDateTimeBoxColumn dateColumn = new DataGridViewDevDateTimeBoxColumn();
            // The picker opens on the stored date, and the new picker value is what gets stored.
            Assert.Equal(new DateTime(2026, 3, 4), EditCell(dateColumn, new DateTime(2026, 1, 2), c =>
            {
                DateTimePicker box = Assert.IsType<DataGridViewDevDateTimeBoxEditingControl>(c);
                Assert.Equal(new DateTime(2026, 1, 2), box.Value.Date);
                box.Value = new DateTime(2026, 3, 4);
            }));
            dateColumn.SetValue(new DateTime(2026, 5, 6));
            Assert.Equal(new DateTime(2026, 5, 6), dateColumn.GetValue());

            // With the default mask, typing eight digits stores exactly those digits.
            Assert.Equal("20260506", EditCell(new DataGridViewDevMaskDateBoxColumn(), "20260102", c =>
            {
                MaskedTextBox box = Assert.IsType<DataGridViewDevMaskDateBoxEditingControl>(c);
                box.Text = "20260506";
            }));

            // With a dashed mask, the editor's text is expected without the dashes.
            // BindingPopupField reaches the current cell through IDevCell.
            Assert.Equal("2026-05-06", EditCell(new DataGridViewDevMaskDateBoxColumn { Mask = "0000-00-00", BindingPopupField = "Day" }, "2026-01-02", c =>
            {
                MaskedTextBox box = (MaskedTextBox)c;
                Assert.Equal("Day", ((IDevCell)((IDataGridViewEditingControl)c).EditingControlDataGridView.CurrentCell).BindingPopupField);
                Assert.Equal("20260102", box.Text);
                // After the private calendar handler runs, the cell's Value must still be the old
                // text inside the action. The picked date reaches the table only at Commit, as the
                // returned value shows.
                DateTime picked = new DateTime(2026, 5, 6);
                typeof(DataGridViewDevMaskDateBoxEditingControl).GetMethod("CtlCalendar_DateSelected", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(box, new object[] { null, new DateRangeEventArgs(picked, picked) });
                Assert.Equal("2026-01-02", ((IDataGridViewEditingControl)c).EditingControlDataGridView.CurrentCell.Value);
            }));
        }

        [Fact]
        public void ComboBoxDev_and_RadioListBoxDev_select_by_value()
        {
            DataTable codes = Codes("Y", "사용", "N", "미사용", "X", "폐기");

            // The filter drops X and a blank item is added, giving three items. The first of them
            // is the blank text. A copy is bound so that the combo and the radio list do not share
            // one table.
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
                // A null Value must leave no radio button checked.
                radio.Value = null;
                Assert.DoesNotContain(radio.Controls.Cast<RadioButton>(), r => r.Checked);

                DataTable numbers = new DataTable("Numbers");
                numbers.Columns.Add("No", typeof(int));
                numbers.Columns.Add("Name");
                numbers.Rows.Add(1, "하나");
                numbers.PrimaryKey = new[] { numbers.Columns[0] };
                ComboBoxDev numbered = new ComboBoxDev();
                panel.Controls.Add(numbered);
                // Binding the same table twice still gives two items, while the caller's table
                // keeps its single row. The grid combo column's own table gets two rows while the
                // caller's table also stays at one.
                numbered.DataSourceBinding = numbers;
                numbered.DataSourceBinding = numbers;
                Assert.Equal(2, numbered.Items.Count);
                Assert.Equal(1, numbers.Rows.Count);
                DataGridViewDevComboBoxColumn column = new DataGridViewDevComboBoxColumn { DataSourceBinding = numbers };
                column.DataSourceBinding = numbers;
                Assert.Equal(2, column.DataSourceBinding.Rows.Count);
                Assert.Equal(1, numbers.Rows.Count);
            }
        }

        [Fact]
        public void NumericBoxDev_CheckBoxDev_and_PictureBoxDev_take_odd_values()
        {
            NumericBoxDev number = new NumericBoxDev { Maximum = 100, Minimum = 1 };
            // Text that is not a number, and a number below Minimum, both leave Value at 1.
            number.EditValue = "x";
            Assert.Equal(1m, number.Value);
            number.EditValue = "-5";
            Assert.Equal(1m, number.Value);

            CheckBoxDev check = new CheckBoxDev { CheckValue = "Y", UnCheckValue = "N", Checked = true };
            // A null EditValue must uncheck a box that was checked.
            check.EditValue = null;
            Assert.False(check.Checked);

            PictureBoxDev picture = new PictureBoxDev { ScaleImage = new System.Drawing.Bitmap(100, 50) };
            // After Ratio is set to 2, assigning a 100 by 50 image still leaves the control at 100
            // by 50.
            picture.Ratio = 2;
            picture.ScaleImage = new System.Drawing.Bitmap(100, 50);
            Assert.Equal(new System.Drawing.Size(100, 50), picture.Size);
        }
    }
}
