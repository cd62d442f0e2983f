/*
 * Drives one Excel COM application to open, read and write worksheets within the .xls limits of
 * 65536 rows and 256 columns, and to export DataTables and DataGridView contents into new
 * workbooks. Reading goes FileOpen, then SelectSheet, which calls SetColumns to build _dtData's
 * columns from the non-blank span of row 1; ReadRow and ReadRowRange then append string rows to
 * that table. Writers create a fresh workbook, fill it cell by cell through WriteHeader, WriteRow
 * and SetCellValue, with cell names from GetCellName and GetColName, then call SaveAs. Many
 * failures call Close, which closes the workbook unsaved and quits Excel, before rethrowing. The
 * grid clipboard export and image insertion replace the clipboard contents.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using MsExcel = Microsoft.Office.Interop.Excel;
using Rallelix.Framework.Controls;

namespace Rallelix.Framework.MSOffice
{
    /// <summary>
    /// Microsoft Excel 파일을 읽고, 명령을 내리는 Class
    /// </summary>
    public class Excel
    {
        /// <summary>
        /// The one Excel application used by every method; Close sets it to null, and FileOpen is
        /// the only method that creates it again when it is null.
        /// </summary>
        private MsExcel.Application _IExcel;
        /// <summary>
        /// The workbook being read or written; FileOpen and each export method replace it, and
        /// Close closes it without saving.
        /// </summary>
        private MsExcel.Workbook    _IWorkbook;
        /// <summary>
        /// The sheet that reads and cell writes act on; SelectSheet picks it for reading, and the
        /// export methods set it to sheet 1 of their new workbook.
        /// </summary>
        private MsExcel._Worksheet  _IWorksheet;
        /// <summary>
        /// Table of read rows: SetColumns gives it one string column per used column of row 1,
        /// ReadRow appends rows, and it is cleared when a workbook or a different sheet is
        /// selected.
        /// </summary>
        private DataTable         _dtData;

        /// <summary>
        /// 엑셀 Column 의 Index정수를 String으로 바꿔줄 수 있는 Index배열
        /// </summary>
        private string[] AlphabetList =  { "","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};

        /// <summary>
        /// 데이터가 시작되는 첫번째 Col의 배열번호(내부용)
        /// </summary>
        private int _ColStartNumber = -1;

        /// <summary>
        /// 데이터가 끝나는 마지막 Col의 배열번호(내부용)
        /// </summary>
        private int _ColEndNumber = -1;

        /// <summary>
        /// 읽은 Sheet의 첫행이 Header인지를 알려주는 Bool값
        /// </summary>
        private bool _FirstRowHeader = true;

        /// <summary>
        /// 읽은 Sheet의 첫행이 Header인지를 알려주는 Bool값
        /// </summary>
        public bool FirstRowHeader
        {
            get
            {
                // Set by SelectSheet and by each export method.
                return _FirstRowHeader;
            }
        }

        /// <summary>
        /// When true, SetCellValue formats each written cell as Text before writing, so Excel keeps
        /// strings such as leading-zero codes as text instead of converting them to numbers.
        /// </summary>
        private bool _FullTextMode = false;

        public bool FullTextMode
        {
            get { return _FullTextMode; }
            set { _FullTextMode = value; }
        }
        /// <summary>
        /// Excel파일을 조작하는 Excel Class의 생성자
        /// </summary>
        public Excel()
        {
            // Each instance starts an Excel process when it is constructed; Close quits it.
            _IExcel = new MsExcel.ApplicationClass();
            _IWorkbook = null;
            _IWorksheet = null;
            _dtData = null;
        }

        /// <summary>
        /// Excel Workbook을 연다.
        /// </summary>
        /// <param name="_FilePath">Excel File의 경로</param>
        /// <param name="_Visible">엑셀을 열때 Excel의 Visible</param>
        public void FileOpen(string _FilePath, bool _Visible)
        {
            // After a Close, including one made by a failed call, the application is null and is
            // started again here.
            if (_IExcel == null) _IExcel = new MsExcel.ApplicationClass();
           
            try
            {
                // Only the path is passed; Type.Missing leaves every other Open option at Excel's
                // default.
                _IWorkbook = _IExcel.Workbooks.Open(_FilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // A new workbook starts with no sheet selected and no table read.
                _IWorksheet = null;
                _dtData = null;
                _IExcel.Visible = _Visible;

            }
            catch (Exception ex)
            {
                // A failed open quits Excel entirely, so the caller must open again, which
                // recreates the application, before making other calls.
                Close();
                throw ex;
            }
        }

        /// <summary>
        /// Data를 읽을 Excel Sheet를 선택함
        /// </summary>
        /// <param name="_SheetNumber">Sheet의 index.</param>
        /// <param name="_FirstRowHeader">Sheet의 첫행이 Header인지에 대한 Bool값</param>
        public void SelectSheet(int _SheetNumber, bool _FirstRowHeader)
        {
            try
            {
                if (_IWorksheet != null)
                {
                    // Reselecting the same sheet with the same header flag does nothing, so rows
                    // already read into _dtData are kept; any change rebuilds the columns and
                    // drops those rows.
                    if (_IWorksheet.Index == _SheetNumber && _FirstRowHeader == this._FirstRowHeader) return;
                }

                // This error is also caught below, so even a missing workbook ends with Close
                // quitting Excel.
                if (_IWorkbook == null) throw new Exception("WorkBook is Null");

                // Sheet numbers are 1-based, as in Excel's Worksheets collection.
                _IWorksheet = (MsExcel._Worksheet)_IWorkbook.Worksheets.get_Item(_SheetNumber);

                // The flag must be stored before SetColumns, which decides from it whether row 1
                // supplies the column names.
                this._FirstRowHeader = _FirstRowHeader;

                if (_dtData != null) _dtData = null;

                SetColumns();
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }

        /// <summary>
        /// 워크북에 속한 Sheet들의 EnumName을 Return 해준다.
        /// </summary>
        /// <returns></returns>
        public string[] GetSheetNames()
        {
            if (_IWorkbook == null) throw new Exception("WorkBook is Null");
            string[] result = new string[_IWorkbook.Worksheets.Count];

            // Excel's collection is 1-based while the result array is 0-based, so sheet i lands at
            // result[i - 1].
            for (int i = 1; i <= _IWorkbook.Worksheets.Count; i++)
                result[i - 1] = ((MsExcel._Worksheet)_IWorkbook.Worksheets[i]).Name;
            return result;
        }

        /// <summary>
        /// Exports through the clipboard: the grid's selected cells, as HTML with header text, are
        /// put on the clipboard, pasted into the first sheet of a new workbook and saved in the
        /// xlExcel7 format. The FirstRowHeader argument is only stored; the pasted content carries
        /// headers either way.
        /// </summary>
        public void GridToExcel(string _FilePath, DataGridViewDev grdData, bool FirstRowHeader, bool Visible)
        {
            _FirstRowHeader = FirstRowHeader;

            _IExcel.Visible = false;

            try
            {
                _IWorkbook = _IExcel.Workbooks.Add(Type.Missing);
                _IWorksheet = (MsExcel._Worksheet)_IWorkbook.Worksheets.get_Item(1);

                // Makes the copied content include the column header text.
                grdData.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

                System.Windows.Forms.DataObject data = grdData.GetClipboardContent();

                // The HTML is read as a string and put back under the same format as a UTF-8 byte
                // stream, so the clipboard carries encoded bytes for Excel to read rather than a
                // .NET string.
                string html = data.GetData(DataFormats.Html).ToString();

                System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(html));

                data.SetData(DataFormats.Html, stream);
                // The clipboard's previous contents are lost; false passed to SetDataObject means
                // the data is not kept after the application exits.
                System.Windows.Forms.Clipboard.Clear();
                System.Windows.Forms.Clipboard.SetDataObject(data, false);

                // Pastes at the active cell of the new sheet, which is A1.
                _IWorksheet.Paste(System.Type.Missing, System.Type.Missing);


                _IWorkbook.SaveAs(_FilePath, MsExcel.XlFileFormat.xlExcel7, Type.Missing, Type.Missing, Type.Missing, Type.Missing, MsExcel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                _IExcel.Visible = Visible;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Writes the grid's visible rows and visible columns in display order. Each row's values
        /// come from its bound DataRow, and each visible column maps to the ordinal of the
        /// grdData.DT column with the same DataPropertyName; a column with no match gets -1, so
        /// WriteRow leaves its cells blank. Each visible row's DataBoundItem is cast to DataRowView
        /// and dereferenced.
        /// </summary>
        public void WriteGrid(string _FilePath, DataGridViewDev grdData, bool FirstRowHeader, bool Visible)
        {

            _FirstRowHeader = FirstRowHeader;
            _IExcel.Visible = false;
            // The progress form is sized to the visible row count and advanced once per written
            // row.
            ProcessForm pf = new ProcessForm("엑셀 생성중입니다.", grdData.Rows.GetRowCount(DataGridViewElementStates.Visible));
            pf.Show();

            // All three arrays hold one slot per visible column, in grid column order.
            int[] Indexes = new int[VisibleColumnCount(grdData)];
            string[] PropertyNames = new string[VisibleColumnCount(grdData)];
            string[] HeaderTexts = new string[VisibleColumnCount(grdData)];
            
            try
            {
                _IWorkbook = _IExcel.Workbooks.Add(Type.Missing);
                _IWorksheet = (MsExcel._Worksheet)_IWorkbook.Worksheets.get_Item(1);

                int indexer = -1;
                foreach (System.Windows.Forms.DataGridViewColumn eachcol in grdData.Columns)
                {
                    if (eachcol.Visible == false) continue;
                    indexer++;
                    PropertyNames[indexer] = eachcol.DataPropertyName;
                    HeaderTexts[indexer] = eachcol.HeaderText;

                    // Example: visible columns bound to Name and Age, with Age at ordinal 3 of the
                    // table, give Indexes [ordinal of Name, 3]; an unbound column gives -1.
                    if (grdData.DT.Columns.Contains(eachcol.DataPropertyName))
                        Indexes[indexer] = grdData.DT.Columns[eachcol.DataPropertyName].Ordinal;
                    else Indexes[indexer] = -1;
                }
                if (_FirstRowHeader) WriteHeader(1, HeaderTexts);

                // i is the last written sheet row, so data starts at row 1, or at row 2 when row 1
                // holds headers.
                int i = 0;
                if (_FirstRowHeader) i++;

                // GetFirstRow and GetNextRow walk visible rows only and return -1 after the last
                // one.
                int j = grdData.Rows.GetFirstRow(DataGridViewElementStates.Visible);
                while (j > -1)
                {
                    object[] item = (grdData.Rows[j].DataBoundItem as DataRowView).Row.ItemArray;
                    i++;
                    WriteRow(i, item, Indexes);
                    pf.Next();
                    j = grdData.Rows.GetNextRow(j, DataGridViewElementStates.Visible);
                }

                _IWorkbook.SaveAs(_FilePath, MsExcel.XlFileFormat.xlExcel7, Type.Missing, Type.Missing, Type.Missing, Type.Missing, MsExcel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                _IExcel.Visible = Visible;
            }
            finally
            {
                pf.Close();
                pf.Dispose();
            }
        }

        /// <summary>
        /// Same column walk as WriteGrid, but values come from the grid cells themselves: Indexes
        /// holds grid column indexes, and each row's values go into an array sized to all grid
        /// columns at those indexes. With CodeToText the cell's FormattedValue, the text the grid
        /// shows, is written; otherwise its raw Value.
        /// </summary>
        public void GridToExcel(string _FilePath, DataGridViewDev grdData, bool FirstRowHeader, bool Visible, bool CodeToText)
        {

            _FirstRowHeader = FirstRowHeader;
            _IExcel.Visible = false;
            ProcessForm pf = new ProcessForm("엑셀 생성중입니다.", grdData.Rows.GetRowCount(DataGridViewElementStates.Visible));
            pf.Show();

            int[] Indexes = new int[VisibleColumnCount(grdData)];
            string[] PropertyNames = new string[VisibleColumnCount(grdData)];
            string[] HeaderTexts = new string[VisibleColumnCount(grdData)];
            
            try
            {
                _IWorkbook = _IExcel.Workbooks.Add(Type.Missing);
                _IWorksheet = (MsExcel._Worksheet)_IWorkbook.Worksheets.get_Item(1);

                int indexer = -1;
                foreach (System.Windows.Forms.DataGridViewColumn eachcol in grdData.Columns)
                {
                    if (eachcol.Visible == false) continue;
                    indexer++;
                    PropertyNames[indexer] = eachcol.DataPropertyName;
                    // A blank header falls back to the bound property name.
                    HeaderTexts[indexer] = (eachcol.HeaderText == "") ? eachcol.DataPropertyName : eachcol.HeaderText;
                    Indexes[indexer] = eachcol.Index;
                }
                if (_FirstRowHeader) WriteHeader(1, HeaderTexts);

                int i = 0;
                if (_FirstRowHeader) i++;

                int j = grdData.Rows.GetFirstRow(DataGridViewElementStates.Visible);
                while (j > -1)
                {
                    // Slots of hidden columns stay null and are never read, because WriteRow
                    // visits only the positions listed in Indexes.
                    object[] item = new object[grdData.Columns.Count];
                    foreach (int k in Indexes)
                        if(CodeToText)  item[k] = grdData[k, j].FormattedValue;
                        else item[k] = grdData[k, j].Value;
                    i++;
                    WriteRow(i, item, Indexes);
                    pf.Next();
                    j = grdData.Rows.GetNextRow(j, DataGridViewElementStates.Visible);
                }

                _IWorkbook.SaveAs(_FilePath, MsExcel.XlFileFormat.xlExcel7, Type.Missing, Type.Missing, Type.Missing, Type.Missing, MsExcel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                _IExcel.Visible = Visible;
            }
            finally
            {
                pf.Close();
                pf.Dispose();
            }
        }

        
        /// <summary>
        /// The grid's visible columns, counted one by one (Mono's GetColumnCount of visible columns
        /// answers 0).
        /// </summary>
        private static int VisibleColumnCount(DataGridViewDev grdData)
        {
            int count = 0;
            foreach (System.Windows.Forms.DataGridViewColumn column in grdData.Columns) if (column.Visible) count++;
            return count;
        }

        /// <summary>
        /// DataTable을 엑셀로생성해준다.
        /// </summary>
        /// <param name="_FilePath"></param>
        /// <param name="dtData"></param>
        /// <param name="FirstRowHeader"></param>
        /// <param name="Visible"></param>
        public void WriteDataTable(string _FilePath, DataTable dtData, bool FirstRowHeader, bool Visible)
        {

            _FirstRowHeader = FirstRowHeader;
            _IExcel.Visible = false;
            // Progress covers every table row; no rows or columns are filtered out, unlike in the
            // grid exports.
            ProcessForm pf = new ProcessForm("엑셀 생성중입니다.", dtData.Rows.Count);
            pf.Show();

            try
            {
                _IWorkbook = _IExcel.Workbooks.Add(Type.Missing);
                _IWorksheet = (MsExcel._Worksheet)_IWorkbook.Worksheets.get_Item(1);

                if (_FirstRowHeader)
                {
                    // Headers come from each column's Caption, which a DataTable reports as the
                    // column name when no caption was set.
                    string[] csTemp = new string[dtData.Columns.Count];
                    int csIndex = -1;
                    foreach (DataColumn column in dtData.Columns)
                    {
                        csIndex++;
                        csTemp[csIndex] = column.Caption;

                    }
                    WriteHeader(1, csTemp);
                }
                int i = 0;
                if (_FirstRowHeader) i++;
                foreach (DataRow row in dtData.Rows)
                {
                    i++;
                    // The two-argument WriteRow puts value k in sheet column k + 1, so a table
                    // with more than 256 columns throws from ColNumberCheck.
                    WriteRow(i, row.ItemArray);
                    pf.Next();
                }

                // The new workbook is saved to the path, as the grid exports do.
                _IWorkbook.SaveAs(_FilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, MsExcel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                _IExcel.Visible = Visible;
            }
            catch (Exception ex)
            {
                // Here a failure leaves Excel running, unlike in the reading methods; the finally
                // block still removes the progress form.
                throw ex;
            }
            finally
            {
                pf.Close();
                pf.Dispose();
            }
        }

        /// <summary>
        /// 엑셀 Sheet의 Header의 Text를 고치는 Method
        /// </summary>
        /// <param name="RowNumber">Header Field의 엑셀 Sheet Row Index번턴</param>
        /// <param name="HeaderNames">Header의 Text string배열</param>
        public void WriteHeader(int RowNumber, string[] HeaderNames)
        {
            // Headers fill columns from A rightward; a 257th name makes GetColName throw.
            int Col = 0;
            foreach (string eachHeader in HeaderNames)
            {
                Col++;
                string CellName = GetCellName(RowNumber, Col);
                SetCellValue(CellName, eachHeader);
            }
        }

        /// <summary>
        /// 엑셀 의 Row를 쓰는 Method
        /// </summary>
        /// <param name="RowNumber">Row의 Index</param>
        /// <param name="oCellValues">엑셀의 Col순서대의 Value Object배열</param>
        public void WriteRow(int RowNumber, object[] oCellValues)
        {
            // Identity mapping: value k goes to sheet column k + 1, so three values fill A, B and
            // C.
            int[] indexes = new int[oCellValues.Length];
            for (int i = 0; i < oCellValues.Length; i++) indexes[i] = i;
            WriteRow(RowNumber, oCellValues, indexes);
        }

        /// <summary>
        /// An entry's position in VisibleColumnIndexes picks the sheet column (first entry to A),
        /// and its value picks which element of oCellValues goes there. An entry of -1 or a null
        /// value still uses up its column and leaves that cell empty, so data stays aligned under
        /// the header row.
        /// </summary>
        public void WriteRow(int RowNumber, object[] oCellValues, int[] VisibleColumnIndexes)
        {

            int i = 0;
            foreach (int j in VisibleColumnIndexes)
            {
                i++;
                if (j == -1) continue;
                if (oCellValues[j] == null) continue;
                // Every value is written as its ToString text, so numbers and dates reach Excel as
                // strings.
                SetCellValue(GetCellName(RowNumber, i), oCellValues[j].ToString());
            }
        }

        /// <summary>
        /// 엑셀 Sheet의 특정 셀의 Text를 고치는 Method
        /// </summary>
        /// <param name="CellName">셀의 이름</param>
        /// <param name="CellValue">셀의 텍스트</param>
        public void SetCellValue(string CellName, string CellValue)
        {
            try
            {
                // "@" is Excel's Text number format; applying it before the write keeps the string
                // from being converted.
                if (_FullTextMode)
                    _IWorksheet.get_Range(CellName, CellName).NumberFormatLocal = "@";
                _IWorksheet.get_Range(CellName, CellName).set_Value(Type.Missing, CellValue);
            }
            catch (Exception ex)
            {
                // A failed write quits Excel, so an export loop cannot go on after one bad cell.
                Close();
                throw ex;
            }
        }

        /// <summary>
        /// 엑셀 Sheet의 행의 범위를 정하여 高속으로 Data를 받는 Method
        /// </summary>
        /// <param name="_StartRowNumber">데이타를 읽기 시작하는 Row 위치</param>
        /// <param name="_Count">몇개를 처리할 것인가</param>
        /// <returns></returns>
        public DataTable ReadRowRange(int _StartRowNumber, int _Count)
        {
            return ReadRowRange(_StartRowNumber, _Count, false);
        }
        /// <summary>
        /// Reads up to _Count sheet rows from _StartRowNumber into a new table with the same
        /// columns, showing a borderless topmost progress window meanwhile; SelectSheet must have
        /// run first so _dtData has its columns. Example with a header row: start 1 and count 10
        /// read rows 2 to 10, because row 1 is skipped but the loop still stops before row 11.
        /// </summary>
        public DataTable ReadRowRange(int _StartRowNumber, int _Count, bool AllowFilter)
        {
            Form TmpForm = new Form();
            TmpForm.Size = new System.Drawing.Size(150, 40);
            TmpForm.FormBorderStyle = FormBorderStyle.None;
            TmpForm.Opacity = 100;
            TmpForm.StartPosition = FormStartPosition.CenterScreen;
            TmpForm.TopLevel = true;
            TmpForm.TopMost = true;
            ProgressBar bar = new ProgressBar();
            bar.Size = new System.Drawing.Size(150, 20 );
            bar.Dock = DockStyle.Top;
            bar.Minimum = 0;
            bar.Maximum = _Count;
            bar.Value = 0;
            System.Windows.Forms.Label lb = new System.Windows.Forms.Label();
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.Dock = DockStyle.Bottom;
            TmpForm.Controls.Add(bar);
            TmpForm.Controls.Add(lb);
            

            try
            {
                TmpForm.Show();

                // Only the start row is validated; rows past 65536 are skipped in the loop without
                // advancing the bar.
                RowNumberCheck(_StartRowNumber);

                // Clone copies the columns but not the rows, so a call made after earlier reads
                // returns a new table and leaves the one returned before untouched.
                if (_dtData.Rows.Count > 0) _dtData = _dtData.Clone();
                for (int i = _StartRowNumber ; i < _StartRowNumber + _Count ; i++)
                {
                    // Steps past the header row; the loop bound stays the same, so one fewer row
                    // is read.
                    if (_FirstRowHeader && i == 1) i++;
                    if (i > 65536 ) continue;
                    // ReadRow appends only rows with at least one non-empty cell, and with
                    // AllowFilter only rows that are not hidden, so the result can hold fewer than
                    // _Count rows.
                    ReadRow(i, AllowFilter);
                    bar.Value+=1;
                    lb.Text = bar.Value.ToString() + " / " + _Count.ToString();
                 }
                return _dtData;
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
            finally
            {
                if (TmpForm != null)
                {
                    TmpForm.Dispose();
                    TmpForm.Close();
                }
            }

        }

        /// <summary>
        /// 엑셀 Sheet에서 파라미터의 Row의 Data를 읽어서 Datatable에 넣는 Method
        /// </summary>
        /// <param name="_RowNumber">엑셀 Sheet의 Row 위치</param>
        /// <returns></returns>
        public DataTable ReadRow(int _RowNumber)
        {
            return ReadRow(_RowNumber, false);
        }

        /// <summary>
        /// 엑셀 Sheet에서 파라미터의 Row의 Data를 읽어서 Datatable에 넣는 Method
        /// </summary>
        /// <param name="_RowNumber">_RowNumber 엑셀 Sheet의 Row 위치</param>
        /// <param name="AllowFilter">Filter의 사용</param>
        /// <returns></returns>
        public DataTable ReadRow(int _RowNumber, bool AllowFilter)
        {
            try
            {
                if (_IWorksheet == null) throw new Exception("WorkSheet is Null");

                RowNumberCheck(_RowNumber);
                // A sheet whose row 1 is empty has no columns, so there is nothing to read.
                if (_ColStartNumber == -1) return _dtData;

                // The whole row from A to IV is fetched in one COM call, so value[1, j] is
                // addressed by sheet column number j.
                string FirstCell = GetColName(1) + _RowNumber.ToString();
                string LastCell = GetColName(256) + _RowNumber.ToString();

                MsExcel.Range range = _IWorksheet.get_Range(FirstCell, LastCell);

                // With AllowFilter, a hidden row, such as one hidden by a filter, is left out and
                // the table is returned unchanged.
                if (AllowFilter && Convert.ToBoolean(range.Rows.Hidden)) return _dtData;

                if (range.Count > 0)
                {
                    // Excel returns a 1-based object[1..1, 1..256] array for this multi-cell
                    // range.
                    object[,] value = (object[,])range.get_Value(Type.Missing);

                    Int32 i = -1;
                    DataRow dr = _dtData.NewRow();
                    bool NullRow = true;

                    // Cells from _ColStartNumber to _ColEndNumber fill table columns from 0; a
                    // span of C to E puts C in column 0 and E in column 2, and cells outside the
                    // span are ignored.
                    for (int j = _ColStartNumber; j <= _ColEndNumber; j++)
                    {
                        i++;
                        string _CellValue = "";
                        // Empty cells become empty strings; the row is added only if some cell in
                        // the span had a value.
                        if (value[1, j] == null) _CellValue = "";
                        else { _CellValue = value[1, j].ToString(); NullRow = false; }
                        dr[i] = _CellValue;
                    }
                    if (!NullRow) _dtData.Rows.Add(dr);
                }
                return _dtData;
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }

        /// <summary>
        /// 이미지를 지정한 셀의 위에 이미지를 삽입하는 Method
        /// </summary>
        /// <param name="CellName">이미지가 삽입될 셀의 위치</param>
        /// <param name="Img">삽입될 이미지 개체</param>
        /// <returns></returns>
        public bool InsertImage(string CellName, Image Img)
        {
            try
            {
                // The image goes through the clipboard, replacing its contents, and is pasted at
                // the selected cell, so it is placed at CellName.
                Clipboard.SetDataObject(Img);
                MsExcel.Range range = _IWorksheet.get_Range(CellName, CellName);
                range.Select();
                _IWorksheet.Paste(Type.Missing, Type.Missing);
                // Releases the COM reference to the range right away.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(range);
                return true;
            }
            catch (Exception)
            {
                // Failure returns false and, unlike the cell methods, leaves Excel open.
                return false;
            }
        }


        /// <summary>
        /// 이미지를 자신이 원하는 크기만큼 Resize하여  지정한 셀의 위에 이미지를 삽입하는 Method
        /// </summary>
        /// <param name="CellName">이미지가 삽입될 셀의 위치</param>
        /// <param name="Img">삽입될 이미지 개체</param>
        /// <param name="Width">Resize할 Width</param>
        /// <param name="Height">Resiez할 Height</param>
        /// <returns></returns>
        public bool InsertImageBeforeResize(string CellName, Image Img, int Width, int Height)
        {

            try
            {
                // GetThumbnailImage scales to exactly Width by Height pixels, without keeping the
                // aspect ratio.
                Img = Img.GetThumbnailImage(Width, Height, null, System.IntPtr.Zero);
                return InsertImage(CellName, Img);

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 셀의 Value를 리턴 해주는 Method (Not Null)
        /// </summary>
        /// <param name="RowNumber">Row Index</param>
        /// <param name="ColNumber">Col Index</param>
        /// <returns>SELECT된 Value</returns>
        public string GetCellValue(int RowNumber, int ColNumber)
        {
            try
            {
                // Row and column numbers are 1-based and become a cell name first; (3, 28) gives
                // "AB3".
                return GetCellValue(GetCellName(RowNumber, ColNumber));
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }

        /// <summary>
        /// 셀의 Value를 리턴 해주는 Method (Not Null)
        /// </summary>
        /// <param name="CellName">셀이름</param>
        /// <returns>SELECT된 Value</returns>
        public string GetCellValue(string CellName)
        {
            try
            {
                object[,] _value = (object[,])_IWorksheet.get_Range(CellName, CellName).get_Value(Type.Missing);
                // An empty cell comes back as "" rather than null.
                if (_value[1, 1] == null) return "";
                return _value[1, 1].ToString();
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }


        /// <summary>
        /// Datatable에 Field들을 정리해 주는 Method
        /// </summary>
        private void SetColumns()
        {
            try
            {
                // Reset first, so a sheet whose row 1 is empty ends with start -1 and a table with
                // no columns.
                _ColStartNumber = -1;
                _ColEndNumber = -1;

                _dtData = new DataTable();

                // A1 to IV1 is the full 256-column first row of an .xls sheet.
                object[,] value = (object[,])_IWorksheet.get_Range("A1", "IV1").get_Value(Type.Missing);

                // foreach walks the 1x256 array in order, so i equals the sheet column number of
                // obj.
                int i = 0;

                //첫 데이터필드가 시작되는 Col에 대한 Index를 구함
                foreach (object obj in value)
                {
                    string vals = "";
                    if (obj != null) vals = obj.ToString();
                    i++;
                    // _ColStartNumber is set once, at the first non-blank cell; _ColEndNumber
                    // moves to each later non-blank cell and ends at the last. Example: values in
                    // B, D and E with C blank give start 2 and end 5, and C still becomes a
                    // column.
                    if (_ColStartNumber == -1)
                    {
                        if (vals == null || vals.Trim().Length == 0) continue;
                        _ColStartNumber = i;
                    }
                    if (vals == null || vals.Trim().Length == 0) continue;
                    _ColEndNumber = i;
                }
                if (_ColStartNumber == -1) return;
                for (i = _ColStartNumber; i <= _ColEndNumber; i++)
                {
                    string vals = "";
                    // A blank cell inside the span is named by its column letter, such as C.
                    if (value[1, i] == null) vals = GetColName(i);
                    else vals = value[1, i].ToString();
                    DataColumn column;
                    // With a header row, the trimmed text names the column, and two equal headers
                    // make Columns.Add throw, which closes Excel below; without a header row,
                    // columns are named by letter.
                    if (_FirstRowHeader) column = new DataColumn(vals.Trim());
                    else column = new DataColumn(GetColName(i));
                    // Caption always holds the column letter, whatever the column's name.
                    column.Caption = GetColName(i);
                    _dtData.Columns.Add(column);
                }


            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }


        /// <summary>
        /// 엑셀의 셀이름 규칙(A1 , AA7)에 Col와 Row번호로 셀이름을 넘겨주는 Method
        /// </summary>
        /// <param name="Row">Row번호</param>
        /// <param name="Col">Col번호</param>
        /// <returns>셀이름</returns>
        private string GetCellName(int Row, int Col)
        {
            // The row is validated before the column, so an out-of-range row is reported first.
            string CellName = "";
            RowNumberCheck(Row);
            CellName += GetColName(Col);
            CellName += Row.ToString();
            return CellName;
        }
        /// <summary>
        /// 엑셀의 셀이름 규칙(A1 , AA7)에 저장된 AlpabetList의 숫자를 변환시켜 넘겨주는 Method
        /// </summary>
        /// <param name="Col">Col 번호</param>
        /// <returns>Col Name</returns>
        private string GetColName(int Col)
        {
            string ColName = "";
            ColNumberCheck(Col);
            // Columns 27 to 256 take two letters: (Col - 1) / 26 picks the first and (Col - 1) %
            // 26 + 1 the second, indexing AlphabetList, whose index 0 is empty. Examples: 27 gives
            // AA, 52 gives AZ, 256 gives IV.
            if (Col > 26)
            {
                ColName += AlphabetList[(Col - 1) / 26];
                ColName += AlphabetList[(Col - 1) % 26 + 1];
            }
            else ColName += AlphabetList[Col];
            return ColName;
        }

        /// <summary>
        /// Row의 번호가 1~65536인지 확인 하는 메소드
        /// </summary>
        /// <param name="_RowNumber">Row의 번호</param>
        private void RowNumberCheck(int _RowNumber)
        {
            // 65536 rows and 256 columns are the sheet size of the .xls format this class reads
            // and writes.
            if (!(_RowNumber <= 65536 && _RowNumber >= 1)) throw new IndexOutOfRangeException("Row Index Out of Range : " + _RowNumber.ToString());
        }

        /// <summary>
        /// Col의 번호가 1~256인지 확인하는 메소드
        /// </summary>
        /// <param name="_ColNumber">Col의 번호</param>
        private void ColNumberCheck(int _ColNumber)
        {
            if (!(_ColNumber <= 256 && _ColNumber >= 1)) throw new IndexOutOfRangeException("Col Index Out of Range : " + _ColNumber.ToString());
        }

        /// <summary>
        /// 엑셀 Application과의 연결을 종료 시키는 Method
        /// </summary>
        public void Close()
        {
            // The workbook is closed without saving before the application quits, and the
            // references are set to null so a later FileOpen starts a new Excel.
            _IWorksheet = null;
            if (_IWorkbook != null) _IWorkbook.Close(false, null, null);
            _IWorkbook = null;
            if (_IExcel != null) _IExcel.Quit();
            _IExcel = null;
        }

        /// <summary>
        /// 엑셀 파일을 다른이름으로 저장해주는 Method
        /// </summary>
        /// <param name="FilePath">다른이름으로 저장될 이름</param>
        public void SaveAS(string FilePath)
        {
            try
            {
                // No file format is passed, so Excel picks its default save format; a failure
                // closes everything.
                _IWorkbook.SaveAs(FilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, MsExcel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }

        /// <summary>
        /// 엑셀 파일을 저장하는 Method
        /// </summary>
        public void Save()
        {
            try
            {
                // Saves to the workbook's current path; a failure quits Excel before rethrowing.
                _IWorkbook.Save();
            }
            catch (Exception ex)
            {
                Close();
                throw ex;
            }
        }

    }
}
