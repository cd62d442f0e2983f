// Stand-in of Microsoft Excel's interop assembly (Excel is a host program these machines lack):
// only the types and members Rallelix.Framework.MSOffice.Excel uses. Workbooks keep their cells in
// memory and are saved to, and opened from, a file of this stand-in's own format: the DataSet XML
// of one table of cells (Sheet, SheetName, Row, Col, Value, Format).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlExcel7 = 39 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Does nothing in this stub, whereas Excel's Quit closes the running Excel application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        /// <summary>
        /// A new workbook of one empty sheet, Sheet1.
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook(null);
            book.Worksheets.Add("Sheet1");
            return book;
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            if (!File.Exists(Filename)) throw new FileNotFoundException("'" + Filename + "' could not be found.", Filename);
            DataSet ds = new DataSet();
            ds.ReadXml(Filename);
            Workbook book = new Workbook(Filename);
            foreach (DataRow cell in ds.Tables[0].Rows)
            {
                int sheet = Convert.ToInt32(cell["Sheet"]);
                while (book.Worksheets.Count < sheet) book.Worksheets.Add(cell["SheetName"].ToString());
                _Worksheet worksheet = book.Worksheets.Sheet(sheet);
                object value = cell["Value"].ToString();
                double number;
                if (cell["Format"].ToString() != "@" && double.TryParse((string)value, out number)) value = number;
                worksheet.Cells[Tuple.Create(Convert.ToInt32(cell["Row"]), Convert.ToInt32(cell["Col"]))] = value;
                worksheet.Formats[Tuple.Create(Convert.ToInt32(cell["Row"]), Convert.ToInt32(cell["Col"]))] = cell["Format"];
            }
            if (book.Worksheets.Count == 0) book.Worksheets.Add("Sheet1");
            return book;
        }
    }

    public class Workbook
    {
        private string path;

        internal Workbook(string path)
        {
            this.path = path;
            Worksheets = new Sheets();
        }

        public Sheets Worksheets { get; private set; }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null,
            object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            path = Filename.ToString();
            Save();
        }

        public void Save()
        {
            DataTable cells = new DataTable("Cell");
            foreach (string column in new[] { "Sheet", "SheetName", "Row", "Col", "Value", "Format" }) cells.Columns.Add(column);
            for (int i = 1; i <= Worksheets.Count; i++)
            {
                _Worksheet sheet = Worksheets.Sheet(i);
                if (sheet.Cells.Count == 0) cells.Rows.Add(i, sheet.Name, 1, 1, "", "");
                foreach (KeyValuePair<Tuple<int, int>, object> cell in sheet.Cells)
                    cells.Rows.Add(i, sheet.Name, cell.Key.Item1, cell.Key.Item2, cell.Value, sheet.Formats.ContainsKey(cell.Key) ? sheet.Formats[cell.Key] : "");
            }
            DataSet ds = new DataSet("Workbook");
            ds.Tables.Add(cells);
            ds.WriteXml(path);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Filename and RouteWorkbook are ignored here, unlike Excel, which saves the workbook
            // under Filename when SaveChanges is true.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
        }
    }

    public class Sheets
    {
        private List<_Worksheet> sheets = new List<_Worksheet>();

        internal void Add(string name)
        {
            sheets.Add(new _Worksheet(sheets.Count + 1, name));
        }

        internal _Worksheet Sheet(int index)
        {
            return sheets[index - 1];
        }

        public int Count { get { return sheets.Count; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public object this[object Index] { get { return get_Item(Index); } }

        /// <summary>
        /// This stub accepts only numeric indexes, and a sheet name fails in Convert.ToInt32,
        /// unlike Excel, which also accepts a sheet's name.
        /// </summary>
        public object get_Item(object Index)
        {
            return Sheet(Convert.ToInt32(Index));
        }
    }

    /// <summary>
    /// A sheet's cells by (row, column), 1-based; a cell holds a string or, unless its format is
    /// text ("@"), a number when its text is one.
    /// </summary>
    public class _Worksheet
    {
        internal Dictionary<Tuple<int, int>, object> Cells = new Dictionary<Tuple<int, int>, object>();
        internal Dictionary<Tuple<int, int>, object> Formats = new Dictionary<Tuple<int, int>, object>();
        internal Tuple<int, int> ActiveCell = Tuple.Create(1, 1);

        internal _Worksheet(int index, string name)
        {
            Index = index;
            Name = name;
        }

        public int Index { get; private set; }
        public string Name { get; set; }

        /// <summary>
        /// A1-style cell names, from Cell1 to Cell2.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Tuple<int, int> first = Parse(Cell1.ToString()), last = Parse(Cell2.ToString());
            return new Range(this, first, last);
        }

        /// <summary>
        /// Pastes the clipboard's text, tab-separated cells and one line a row, at the active cell.
        /// </summary>
        public void Paste(object Destination, object Link)
        {
            // Destination and Link are ignored in this stub, and pasting always starts at the cell
            // last chosen by Range.Select.
            if (!Clipboard.ContainsText()) return;
            string[] lines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int r = 0; r < lines.Length; r++)
            {
                string[] values = lines[r].Split('\t');
                for (int c = 0; c < values.Length; c++)
                    new Range(this, Tuple.Create(ActiveCell.Item1 + r, ActiveCell.Item2 + c), Tuple.Create(ActiveCell.Item1 + r, ActiveCell.Item2 + c)).set_Value(null, values[c]);
            }
        }

        private static Tuple<int, int> Parse(string name)
        {
            int col = 0, i = 0;
            for (; i < name.Length && char.IsLetter(name[i]); i++) col = col * 26 + (char.ToUpper(name[i]) - 'A' + 1);
            return Tuple.Create(int.Parse(name.Substring(i)), col);
        }
    }

    public class Range
    {
        private _Worksheet sheet;
        private Tuple<int, int> first, last;

        internal Range(_Worksheet sheet, Tuple<int, int> first, Tuple<int, int> last)
        {
            this.sheet = sheet;
            this.first = first;
            this.last = last;
        }

        private IEnumerable<Tuple<int, int>> Keys()
        {
            for (int r = first.Item1; r <= last.Item1; r++)
                for (int c = first.Item2; c <= last.Item2; c++)
                    yield return Tuple.Create(r, c);
        }

        public int Count { get { return (last.Item1 - first.Item1 + 1) * (last.Item2 - first.Item2 + 1); } }

        /// <summary>
        /// Returns the range itself, so Rows.Count here is the number of cells, unlike Excel, where
        /// Rows.Count is the number of rows.
        /// </summary>
        public Range Rows { get { return this; } }

        /// <summary>
        /// No row is hidden here: the stand-in has no filters.
        /// </summary>
        public object Hidden { get { return false; } }

        public object NumberFormatLocal
        {
            set { foreach (Tuple<int, int> key in Keys()) sheet.Formats[key] = value; }
        }

        /// <summary>
        /// The cells' values as a 1-based [row, column] array.
        /// </summary>
        public object get_Value(object RangeValueDataType)
        {
            // This is always a 1-based array, even for one cell, unlike Excel, which gives the
            // bare value when the range is a single cell.
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { last.Item1 - first.Item1 + 1, last.Item2 - first.Item2 + 1 }, new[] { 1, 1 });
            foreach (Tuple<int, int> key in Keys())
                values[key.Item1 - first.Item1 + 1, key.Item2 - first.Item2 + 1] = sheet.Cells.ContainsKey(key) ? sheet.Cells[key] : null;
            return values;
        }

        /// <summary>
        /// Sets every cell of the range; text that is a number is kept as one unless the cell's
        /// format is text ("@").
        /// </summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            foreach (Tuple<int, int> key in Keys())
            {
                double number;
                bool text = sheet.Formats.ContainsKey(key) && "@".Equals(sheet.Formats[key]);
                if (value == null || "".Equals(value)) sheet.Cells.Remove(key);
                else if (!text && value is string && double.TryParse((string)value, out number)) sheet.Cells[key] = number;
                else sheet.Cells[key] = value;
            }
        }

        public object Select()
        {
            sheet.ActiveCell = first;
            return true;
        }
    }
}
