/*
 * Exercises the Excel wrapper's write, open, read, edit and save calls on temporary files, each
 * test writing a small item table or a bound grid and reopening the file to check cell text. A
 * single instance is reused across FileOpen, SelectSheet and Close, and every read or cell change
 * comes after a file is opened and a sheet selected. The checks show how FullTextMode and the
 * choice between WriteGrid and GridToExcel change what lands in a cell: leading zeros, raw codes
 * or shown text, number formatting and header text.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rallelix.Framework.Controls;
using Xunit;
using Excel = Rallelix.Framework.MSOffice.Excel;

namespace Rallelix.Framework.Tests
{
    /// <summary>
    /// Excel's own methods on the interop stand-in.
    /// </summary>
    public class MSOfficeTests
    {
        private static string TempFile()
        {
            // A unique .xls name in the temp folder; the file only exists once a write or save
            // creates it.
            return Path.Combine(Path.GetTempPath(), "rallelix-" + Guid.NewGuid().ToString("N") + ".xls");
        }

        private static DataTable Items()
        {
            // Code has leading zeros and Qty an int above 999, so the tests can tell text mode and
            // number formatting apart.
            DataTable dt = new DataTable("Items");
            dt.Columns.Add("Code");
            dt.Columns.Add("Name");
            dt.Columns.Add("Qty", typeof(int));
            dt.Columns.Add("UseYN");
            dt.Rows.Add("007", "볼트", 1234, "Y");
            dt.Rows.Add("008", "너트", 5, "N");
            return dt;
        }

        [Fact]
        public void A_table_is_written_read_back_changed_and_saved_by_one_instance_with_and_without_text_mode()
        {
            string path = TempFile();
            Excel excel = new Excel();
            // The header flag writes column names into row 1, so ReadRowRange(1, 100) takes its
            // column names from that row and returns the two data rows; without FullTextMode the
            // code 007 reads back as 7.
            excel.WriteDataTable(path, Items(), true, false);
            excel.FileOpen(path, false);
            Assert.Equal(new[] { "Sheet1" }, excel.GetSheetNames());
            excel.SelectSheet(1, true);
            DataTable back = excel.ReadRowRange(1, 100);
            Assert.Equal(new[] { "Code", "Name", "Qty", "UseYN" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "7", "볼트", "1234", "Y" }, back.Rows[0].ItemArray);
            Assert.Equal(2, back.Rows.Count);
            // The edit is saved to the same path and must still be there after reopening.
            excel.SetCellValue("B2", "와셔");
            excel.Save();
            excel.Close();

            excel.FileOpen(path, false);
            excel.SelectSheet(1, false);
            // ReadRow names its columns by sheet letter, so the header cell is read as column A.
            Assert.Equal("Code", excel.ReadRow(1).Rows[0]["A"]);
            Assert.Equal("와셔", excel.GetCellValue("B2"));

            // With FullTextMode on, the same code keeps its leading zeros and reads back as 007.
            excel.FullTextMode = true;
            excel.WriteDataTable(path, Items(), false, false);
            excel.FileOpen(path, false);
            excel.SelectSheet(1, true);
            Assert.Equal("007", excel.GetCellValue(1, 1));

            DataTable blankFirst = Items();
            blankFirst.Rows.InsertAt(blankFirst.NewRow(), 0);
            excel.WriteDataTable(path, blankFirst, false, false);
            excel.FileOpen(path, false);
            excel.SelectSheet(1, false);
            Assert.Empty(excel.ReadRow(2).Rows);
            excel.Close();
            File.Delete(path);
        }

        [Fact]
        public void A_grid_is_written_with_its_header_and_its_shown_text()
        {
            DataGridViewDev grid = new DataGridViewDev { AutoGenerateField = false, AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { DataPropertyName = "Code", HeaderText = "코드" });
            // Qty has an empty header and an N0 format, and Name is hidden, so the two write calls
            // below can be told apart by header text, number grouping and column count.
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { DataPropertyName = "Qty", HeaderText = "", DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" } });
            grid.Columns.Add(new DataGridViewDevTextBoxColumn { DataPropertyName = "Name", Visible = false });
            DataGridViewDevComboBoxColumn use = new DataGridViewDevComboBoxColumn { DataPropertyName = "UseYN", HeaderText = "사용", AddBlankLine = false };
            DataTable codes = new DataTable("UseYN");
            codes.Columns.Add("Code");
            codes.Columns.Add("CodeName");
            codes.Rows.Add("Y", "사용");
            codes.Rows.Add("N", "미사용");
            // codes supplies the Code and CodeName pairs the combo column uses for its display
            // text.
            use.DataSourceBinding = codes;
            grid.Columns.Add(use);
            using (Form form = new Form())
            {
                form.Controls.Add(grid);
                // The form is shown before DT is bound and pumped afterwards, so the grid has its
                // rows before it is written.
                form.Show();
                grid.DT = Items();
                Dialogs.Pump();

                string path = TempFile();
                Excel excel = new Excel();
                // WriteGrid writes the stored values: the combo column gives code Y, Qty is 1234
                // without N0 grouping, and the hidden Name column is left out, so column 4 stays
                // empty.
                excel.WriteGrid(path, grid, true, false);
                excel.FileOpen(path, false);
                excel.SelectSheet(1, false);
                Assert.Equal("코드", excel.GetCellValue(1, 1));
                Assert.Equal("1234", excel.GetCellValue(2, 2));
                Assert.Equal("Y", excel.GetCellValue(2, 3));
                Assert.Equal("", excel.GetCellValue(2, 4));

                // GridToExcel writes what the grid shows: the empty header falls back to the
                // property name Qty and the combo cell gives the display name for code N, while
                // Qty still reads 1234.
                excel.GridToExcel(path, grid, true, false, true);
                excel.FileOpen(path, false);
                excel.SelectSheet(1, false);
                Assert.Equal("Qty", excel.GetCellValue(1, 2));
                Assert.Equal("1234", excel.GetCellValue(2, 2));
                Assert.Equal("미사용", excel.GetCellValue(3, 3));
                excel.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void A_cell_is_set_saved_under_another_name_and_read_and_a_missing_file_is_reported()
        {
            string path = TempFile(), copy = TempFile();
            new Excel().WriteDataTable(path, Items(), false, false);
            Excel excel = new Excel();
            excel.FileOpen(path, false);
            excel.SelectSheet(1, false);
            excel.SetCellValue("B2", "와셔");
            // SaveAS writes the change only to the copy; reopening the original later shows its
            // unchanged B2.
            excel.SaveAS(copy);
            excel.Close();

            excel.FileOpen(copy, false);
            excel.SelectSheet(1, false);
            Assert.Equal("와셔", excel.GetCellValue("B2"));
            // Row and column indexes start at 1, so row 0 throws IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => excel.GetCellValue(0, 1));
            excel.FileOpen(path, false);
            excel.SelectSheet(1, false);
            Assert.Equal("너트", excel.GetCellValue("B2"));
            excel.Close();

            // Opening a path that does not exist throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new Excel().FileOpen(Path.Combine(Path.GetTempPath(), "none.xls"), false));
            File.Delete(path);
            File.Delete(copy);
        }
    }
}
