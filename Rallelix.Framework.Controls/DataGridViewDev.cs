using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// Data grid bound to one DataTable (DT), queried and saved through its SPQueryName and
    /// SPSaveName procedures.
    /// </summary>
    public class DataGridViewDev : DataGridView
    {
        private DataTable dt = null;

        public DataGridViewDev()
        {
        }

        public DataGridViewDev(IContainer container)
        {
            container.Add(this);
        }

        #region 속성
        [Category("DevContainer")]
        public string SPQueryName { get; set; } = "";

        [Category("DevContainer")]
        public string SPSaveName { get; set; } = "";

        [Category("DevContainer")]
        public DataMode DataMode { get; set; }

        [Category("DevContainer")]
        public DataState DataState { get; set; }

        [Category("DevContainer")]
        public bool AllowBaseThema { get; set; } = true;

        [Category("DevContainer")]
        public bool AutoValidation { get; set; } = true;

        /// <summary>
        /// Whether binding DT generates columns for fields that no column shows.
        /// </summary>
        [Category("DevContainer")]
        public bool AutoGenerateField { get; set; } = true;

        [Browsable(false)]
        public bool Initialized { get; set; }

        [Browsable(false)]
        public bool IsBinding { get; set; }

        [Browsable(false)]
        public DataColumn[] PrimaryKey { get; set; }

        /// <summary>
        /// Rows of the last bound table.
        /// </summary>
        [Browsable(false)]
        public int QueryResultRowCount { get; set; }

        /// <summary>
        /// The bound table; setting it binds the grid to it and starts its state as UnChanged.
        /// </summary>
        [Browsable(false)]
        public DataTable DT
        {
            get { return dt; }
            set
            {
                if (dt != null) dt.DefaultView.ListChanged -= DefaultView_ListChanged;
                dt = value;
                AutoGenerateColumns = AutoGenerateField;
                DataSource = value;
                if (dt != null) dt.DefaultView.ListChanged += DefaultView_ListChanged;
                IsBinding = value != null;
                QueryResultRowCount = value == null ? 0 : value.Rows.Count;
            }
        }

        /// <summary>
        /// Mono's grid adds a second, unbound row when a row added through the view is committed;
        /// the rows are then rebuilt from the view.
        /// </summary>
        private void DefaultView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded && BindingContext != null
                && Rows.Count - (AllowUserToAddRows ? 1 : 0) > dt.DefaultView.Count)
                ((CurrencyManager)BindingContext[dt]).Refresh();
        }

        /// <summary>
        /// Rows added, changed or deleted in DT since it was bound.
        /// </summary>
        [Browsable(false)]
        public int ModifiedRow
        {
            get
            {
                if (dt == null) return 0;
                DataTable changes = dt.GetChanges();
                return changes == null ? 0 : changes.Rows.Count;
            }
        }

        /// <summary>
        /// The first visible cell of the first visible row when the grid holds none (Mono's grid
        /// only keeps what was set).
        /// </summary>
        [Browsable(false)]
        public new DataGridViewCell FirstDisplayedCell
        {
            get
            {
                if (base.FirstDisplayedCell != null) return base.FirstDisplayedCell;
                foreach (DataGridViewRow row in Rows)
                    if (row.Visible)
                        foreach (DataGridViewColumn column in Columns)
                            if (column.Visible) return row.Cells[column.Index];
                return null;
            }
            set { base.FirstDisplayedCell = value; }
        }
        #endregion

        #region 메서드
        /// <summary>
        /// Ends the edit of the current cell and row so DT holds it.
        /// </summary>
        public void Commit()
        {
            EndEdit();
            if (dt != null && BindingContext != null) BindingContext[dt].EndCurrentEdit();
            if (ModifiedRow > 0) DataState = DataState.Changed;
        }

        /// <summary>
        /// Every row must hold a value in each column whose AllowEmpty is false; empty cells are
        /// marked with an error text.
        /// </summary>
        public bool ValidationCheck()
        {
            bool ok = true;
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                foreach (DataGridViewColumn column in Columns)
                {
                    IDevColumn devColumn = column as IDevColumn;
                    if (devColumn == null) continue;
                    bool empty = !devColumn.AllowEmpty && SF.IsNullOrEmpty(row.Cells[column.Index].Value);
                    row.Cells[column.Index].ErrorText = empty ? devColumn.HeaderText + " 항목은 필수입력 항목입니다." : "";
                    if (empty) ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Field of the current row; null when there is none.
        /// </summary>
        public object GetValue(string column)
        {
            return CurrentRow == null ? null : GetValue(CurrentRow.Index, column);
        }

        public int GetValueInt(string column)
        {
            object value = GetValue(column);
            return SF.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Field of the given row, read from its bound DataRow, so fields no column shows can be read.
        /// </summary>
        public object GetValue(int rowIndex, string column)
        {
            DataRowView drv = Rows[rowIndex].DataBoundItem as DataRowView;
            return drv != null ? drv[column] : this[column, rowIndex].Value;
        }
        #endregion
    }
}
