/*
 * A GroupBox that binds the child controls inside it to one row of a DataTable and writes their
 * values back. DataBinding stores the table and a row index, then copies each matching column
 * value into the IDevControl children it finds by walking nested containers. DataUnBinding walks
 * the same tree the other way: it collects required fields that are empty, marks the state Changed
 * when a value differs, and writes every value into the row. RowDelete and DataClear change the
 * table and rebind; every method after DataBinding depends on the stored table and rowIndex.
 */
namespace Rallelix.Framework.Controls
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Rallelix.Framework.Library;

    public class GroupBoxDev : GroupBox, IDevContainer, IDevContainerDataBinder
    {
        /// <summary>
        /// Disposes the container created in InitializeComponent before the base GroupBox releases
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Web Designer generated code "

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private bool allowBaseThema = true;
        private DataTable dataSource = null;
        private int rowIndex = -1;
        private string spQueryName = "";
        private string spSaveName = "";
        private DataMode dataMode;
        private DataState dataState;

        public GroupBoxDev()
        {
            // Create
            InitializeComponent();

            // 디폴트 세팅
            this.SetDefault();
        }

        /// <summary>
        /// Registers with the given container first, so disposing that container disposes this box;
        /// a null container throws before any setup.
        /// </summary>
        public GroupBoxDev(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.SetDefault();
        }

        /// <summary>
        /// Both constructors end here, so a new box starts in Edit mode with UnChanged state and
        /// the base theme allowed, while rowIndex keeps -1 to mark that nothing is bound.
        /// </summary>
        private void SetDefault()
        {
            this.allowBaseThema = true;
            this.dataMode = Rallelix.Framework.Library.DataMode.Edit;
            this.dataState = Rallelix.Framework.Library.DataState.UnChanged;
        }

        #region [ 개발자 컨테이너 속성정의 ]
        [Category("DevContainer")]
        public bool AllowBaseThema
        {
            get
            {
                return this.allowBaseThema;
            }
            set
            {
                this.allowBaseThema = value;
            }
        }

        [Browsable(false)]
        public DataTable DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        [Category("DevContainer")]
        public string SPQueryName
        {
            get
            {
                return this.spQueryName;
            }
            set
            {
                this.spQueryName = value;
            }
        }

        [Category("DevContainer")]
        public string SPSaveName
        {
            get
            {
                return this.spSaveName;
            }
            set
            {
                this.spSaveName = value;
            }
        }

        /// <summary>
        /// DataUnBinding sets this to Changed; within this class only this setter returns it to
        /// UnChanged.
        /// </summary>
        [Category("DevContainer")]
        public DataState DataState
        {
            get
            {
                return this.dataState;
            }
            set
            {
                this.dataState = value;
            }
        }

        [Category("DevContainer")]
        public DataMode DataMode
        {
            get
            {
                return this.dataMode;
            }
            set
            {
                this.dataMode = value;
            }
        }

        [Browsable(false)]
        public int RowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }

        #endregion

        #region [ 개발자 컨테이너 메소드 ]
        /// <summary>
        /// This changes the caller's table itself rather than a copy. Only -1 is rejected as a row
        /// index; any other value goes unchecked to the row lookup in DataBindingPerControl.
        /// </summary>
        public void DataBinding(DataTable dtData, int dtRowIndex)
        {
            if (dtData == null) throw new Exception("바인딩 하려는 데이터 테이블이 비어있습니다.");
            if (dtRowIndex == -1) throw new Exception("바인딩 하려는 데이터 테이블의 줄번호가 없습니다.\r\n줄번호 : ("+dtRowIndex.ToString()+")");

            // PrimaryKey를 제거하고, Allow DBNull 값을 조정하여 중복 오류 및 Null 에러를 방지함.
            dtData.PrimaryKey = null;
            foreach (System.Data.DataColumn col in dtData.Columns)
            {
                if (col.AllowDBNull == false) col.AllowDBNull = true;
            }
            // An empty table gets one blank row, so binding index 0 finds a row; DataClear relies
            // on this.
            if (dtData.Rows.Count == 0) dtData.Rows.Add(dtData.NewRow());

            // 객체풀 초기화
            this.dataSource = null;

            // 객체 할당
            this.dataSource = dtData;

            // 줄정보 설정
            this.rowIndex = dtRowIndex;

            // 전체조건을 재정의 한다.
            this.DataBindingPerControl(this.Controls);
        }

        /// <summary>
        /// Values are written into the row even when this returns false; false only reports
        /// required fields left empty. Example: empty required fields Code and Name are named
        /// together as "Code , Name" in one message box.
        /// </summary>
        public bool DataUnBinding()
        {
            if (this.DataSource == null) throw new Exception("바인딩된 데이터가 없습니다.");
            if (this.RowIndex == -1) throw new Exception("바인딩된 열 정보가 없습니다.");

            string strErrorItem = "";

            DataUnBindingPerControl(this.Controls, ref strErrorItem);

            // 빈 항목에 대한 에러 메세지
            if (strErrorItem != "")
            {
                MessageBox.Show(strErrorItem + " 은 필수 입력항목입니다.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// DataRow.Delete removes a newly added row from Rows at once but only marks an existing
        /// row as Deleted, so the row found at the index afterwards depends on that state. Example:
        /// rowIndex 3 becomes 2 and the controls reload row 2; from 0 it becomes -1, nothing is
        /// reloaded, and DataUnBinding and RowDelete throw until DataBinding runs again.
        /// </summary>
        public void RowDelete()
        {
            if (this.dataSource == null) throw new Exception("바인딩된 데이터가 없습니다.");
            if (this.rowIndex == -1) throw new Exception("바인딩된 열정보가 없습니다.");
            this.dataSource.Rows[this.rowIndex].Delete();
            this.rowIndex -= 1;
            // The controls show the row now at the index, so writing them back leaves that row as
            // it is instead of copying the deleted row over it.
            if (this.rowIndex >= 0) this.DataBindingPerControl(this.Controls);
        }

        /// <summary>
        /// Does nothing when no table is bound. Otherwise Clear empties the table and DataBinding
        /// adds one blank row at index 0, so the controls show empty values.
        /// </summary>
        public void DataClear()
        {
            if (this.dataSource == null) return;
            this.dataSource.Clear();
            this.DataBinding(dataSource, 0);
        }

        #endregion

        #region [ 메소드 / 재정의 메소드 ]

        /// <summary>
        /// LabelDev is skipped only by exact type, so its subclasses go through the checks below.
        /// Plain containers are searched recursively, but an IDevControl with children counts as
        /// one field and is not entered.
        /// </summary>
        private void DataBindingPerControl(Control.ControlCollection Cons)
        {
            foreach (Control Con in Cons)
            {
                // 스타일 라벨은 건너뜀
                if (Con.GetType() == typeof(Rallelix.Framework.Controls.LabelDev))
                {
                    continue;
                }
                // 자식이 있으면,
                else if (Con.HasChildren == true && !(Con is Rallelix.Framework.Library.IDevControl))
                {
                    this.DataBindingPerControl(Con.Controls);
                }
                else
                {
                    // 일반적인 객체들을 다루고,
                    Rallelix.Framework.Library.IDevControl con = Con as Rallelix.Framework.Library.IDevControl;
                    if (con == null) continue;

                    // 원본데이터에서 매칭되는 열 번호를 찾고 객체를 할당함
                    int intCol = this.dataSource.Columns.IndexOf(con.BindingField);
                    if (intCol != -1)
                    {
                        // Only a column that declares a length limit above zero changes the
                        // control's MaxLength; otherwise the control keeps its own.
                        if(this.dataSource.Columns[intCol].MaxLength > 0)
                            con.MaxLength = this.dataSource.Columns[intCol].MaxLength;
                        // The cell value is passed unchanged, so an empty cell reaches the control
                        // as DBNull.
                        con.EditValue = this.dataSource.Rows[this.rowIndex][intCol];
                    }
                }
            }
        }

        /// <summary>
        /// strErrorItem is passed by ref through the recursion, so names from nested containers end
        /// up in one comma-separated list.
        /// </summary>
        private void DataUnBindingPerControl(Control.ControlCollection Cons, ref string strErrorItem)
        {
            foreach (Control Con in Cons)
            {
                // 스타일 라벨은 건너뜀
                if (Con.GetType() == typeof(Rallelix.Framework.Controls.LabelDev))
                {
                    continue;
                }
                // 자식이 있으면,
                else if (Con.HasChildren == true && !(Con is Rallelix.Framework.Library.IDevControl))
                {
                    this.DataUnBindingPerControl(Con.Controls, ref strErrorItem);
                }
                else
                {
                    // 일반적인 객체들을 다루고,
                    Rallelix.Framework.Library.IDevControl con = Con as Rallelix.Framework.Library.IDevControl;
                    if (con == null) continue;

                    // 원본데이터에서 매칭되는 열 번호를 찾고 객체를 할당함
                    int intCol = this.dataSource.Columns.IndexOf(con.BindingField);
                    if (intCol != -1)
                    {
                        // 필수입력 값 확인,
                        if (con.AllowEmpty == false)
                        {
                            // Focus moves to each empty required control in turn, so the last one
                            // found keeps it.
                            if (Rallelix.Framework.Library.SF.IsNullOrEmpty(con.EditValue) == true)
                            {
                                // 문제가 있으면, 포커스를 맞춰주고,
                                Con.Focus();

                                // 오류 컨트롤 네임을 저장함,
                                if (strErrorItem != "") strErrorItem += " , ";
                                strErrorItem += con.BindingField;
                            }
                        }

                        // 원본데이터에 값을 넣어줌,
                        if (!Rallelix.Framework.Library.SF.IsSameValue(this.dataSource.Rows[this.rowIndex][intCol], con.EditValue))
                            this.dataState = Rallelix.Framework.Library.DataState.Changed;
                        this.dataSource.Rows[this.rowIndex][intCol] = con.EditValue;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Explicit implementation that gives IDevContainer callers the GroupBox's own Controls
        /// collection.
        /// </summary>
        Control.ControlCollection IDevContainer.Controls { get => this.Controls; }
    }
}
