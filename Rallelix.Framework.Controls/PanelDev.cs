/*
 * Binds one row of a DataTable to the IDevControl children of a panel, searching nested containers
 * recursively, and copies the values back into that row with required-field checks. DataBinding
 * stores the table and row index and pushes each row value into the control whose BindingField
 * names a column. DataUnBinding later reads the controls back into the same row, raises DataState
 * to Changed when a value differs, and reports required fields that fail a check. RowDelete and
 * DataUnBinding throw until DataBinding has stored a table and index. DataBind is a separate path
 * that uses WinForms data bindings and covers only TextBoxDev controls.
 */
using System;
using Rallelix.Framework.Library;
using System.Data;
using System.Windows.Forms;

namespace Rallelix.Framework.Controls
{
    public class PanelDev : System.Windows.Forms.Panel, IDevContainer, IDevContainerDataBinder
    {
        private DataMode dataMode;
        private DataState dataState;
        private bool allowBaseThema = true;
        private DataTable dataSource = null;
        /// <summary>
        /// -1 means no row is bound; DataUnBinding and RowDelete throw while it holds -1.
        /// </summary>
        private int rowIndex = -1;
        private string spQueryName = "";
        private string spSaveName = "";

        public PanelDev()
        {
            InitializeComponent();
            SetDefault();
        }
       
        /// <summary>
        /// Adding the panel to the designer's container lets that container dispose it with its
        /// other components.
        /// </summary>
        public PanelDev(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            SetDefault();
        }

        private void SetDefault()
        {
            this.allowBaseThema = true;
            // The field is set directly, so the DataMode setter and its enable/disable walk do not
            // run at construction, and child controls keep their own Enabled state.
            this.dataMode = Library.DataMode.Edit;
            this.dataState = Library.DataState.UnChanged;
        }

        #region 속성

        [System.ComponentModel.Category("DevContainer")]
        public bool AllowBaseThema { get { return allowBaseThema; } set { allowBaseThema = value; } }
	
        [System.ComponentModel.Browsable(false)]
        public DataTable DataSource { get { return dataSource; } set { dataSource = value; } }

        [System.ComponentModel.Category("DevContainer")]
        public string SPQueryName { get { return spQueryName; } set { spQueryName = value; } }

        [System.ComponentModel.Category("DevContainer")]
        public string SPSaveName { get { return spSaveName; } set { spSaveName = value; } }

        /// <summary>
        /// Besides this setter, only SetDefault and DataUnBinding write the state, and
        /// DataUnBinding only ever raises it to Changed. Nothing in the panel sets it back to
        /// UnChanged after construction.
        /// </summary>
        [System.ComponentModel.Category("DevContainer")]
        public DataState DataState { get { return dataState; } set { dataState = value; } }
        
        [System.ComponentModel.Category("DevContainer")]
        public DataMode DataMode
        {
            get { return dataMode; }
            set 
            {
                // Setting the same mode again does nothing, so controls enabled or disabled by
                // hand since the last change keep that state.
                if (dataMode != value)
                {
                    this.dataMode = value;
                    this.OnDataModeChanged();
                }            
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int RowIndex { get { return rowIndex; } set { rowIndex = value; } }

        #endregion

        #region 메서드

        public void DataBind(DataTable dtData)
        {  
            if (dtData == null)  throw new Exception("바인딩 하려는 데이터 테이블이 비어있습니다.");
     
            // Dropping the primary key and allowing DBNull on every column keep the table from
            // rejecting the nulls and repeated values that controls may write back.
            dtData.PrimaryKey = null;//프라이머리키 삭제

            foreach (DataColumn dcRow in dtData.Columns)//dataset 호환성을 위하여
            { 
                if (! dcRow.AllowDBNull) 
                    dcRow.AllowDBNull = true;//Null 을 저장하게 하기 위해서
            }

            this.dataSource = null; //테이터 모두삭제
            this.dataSource = dtData; //데이터 신규생성

            this.DataBindPerControl(this.Controls); //각 컨트롤 데이터 바인딩
        }

        public void DataBindPerControl(System.Windows.Forms.Control.ControlCollection Cons)
        {
            foreach (System.Windows.Forms.Control ctlCons in Cons)
            {
                IDevControl ctlDev = ctlCons as IDevControl;
                // Containers that are not IDevControls are searched recursively; an IDevControl's
                // own children are never visited.
                if (ctlDev == null)
                {
                    if (ctlCons.HasChildren) //하위 컨트롤의 하위 컨트롤이 있으면
                        this.DataBindPerControl(ctlCons.Controls); //재귀호출
                }
                else
                {
                    #region DEV 컨트롤

                    // Only TextBoxDev controls get a binding, on their EditValue property; other
                    // IDevControls are passed over. Clearing first keeps a repeated DataBind from
                    // stacking a second binding on the same property.
                    if (ctlDev is TextBoxDev)
                    {
                        (ctlDev as TextBoxDev).DataBindings.Clear();
                        (ctlDev as TextBoxDev).DataBindings.Add("EditValue", this.dataSource, ctlDev.BindingField);
                    }

                    #endregion 
                }
            }
        }

        public void DataBinding(DataTable dtData, int dtRowIndex)
        {
            if (dtData == null)  throw new Exception("바인딩 하려는 데이터 테이블이 비어있습니다.");
            if (dtRowIndex == -1)   throw new Exception("바인딩 하려는 데이터 테이블의 줄번호가 없습니다.\r\n줄번호 : (-1)");
     
            dtData.PrimaryKey = null;//프라이머리키 삭제

            foreach (DataColumn dcRow in dtData.Columns)//dataset 호환성을 위하여
            {
                if (!dcRow.AllowDBNull)
                    dcRow.AllowDBNull = true;//Null 을 저장하게 하기 위해서
            }

            // An empty table gets one new row so that index 0 can be bound, which is how DataClear
            // leaves the panel showing a blank row.
            if (dtData.Rows.Count == 0) dtData.Rows.Add(dtData.NewRow());

            this.dataSource = null; //테이터 모두삭제
            this.dataSource = dtData; //데이터 신규생성
			this.rowIndex = dtRowIndex;

            this.DataBindingPerControl(this.Controls);
        }

        public bool DataUnBinding()
        {
            if (this.DataSource == null) throw new Exception("바인딩된 데이터가 없습니다.");
            if (this.RowIndex == -1)  throw new Exception("바인딩된 열 정보가 없습니다.");

            string strErrorItem = "";

            // Values are written into the row even when required fields fail the check, so a false
            // return still leaves the row updated.
            this.DataUnBindingPerControl(this.Controls, ref strErrorItem);

            // Names are joined with " , ", e.g. two failing fields give "Name , Code" ahead of the
            // message text.
            if (strErrorItem != "")
            {
                MessageBox.Show(strErrorItem + " 은 필수 입력항목입니다.");
                return false;
            }

            return true;
        }

        public void RowDelete()
        {
            if (this.dataSource == null)  throw new Exception("바인딩된 데이터가 없습니다.");
            if (this.rowIndex == -1)  throw new Exception("바인딩된 열정보가 없습니다.");

            this.dataSource.Rows[this.rowIndex].Delete();
            // Deleting at index 2 leaves index 1 bound and shown. Deleting at index 0 leaves -1,
            // so DataUnBinding and RowDelete throw until DataBinding is called again.
            this.rowIndex--;
            // The controls show the row now at the index, so writing them back leaves that row as
            // it is instead of copying the deleted row over it.
            if (this.rowIndex >= 0) this.DataBindingPerControl(this.Controls);
        }

        public void DataClear()
        {
            // A panel with no table yet is left as it is.
            if (dataSource == null) return;
            this.dataSource.Clear();
            // Clear empties the rows, so DataBinding adds one new blank row at index 0 and fills
            // every bound control from it.
            this.DataBinding(this.dataSource, 0);
        }

        public void DataClearAll()
        {
            // Only the controls are blanked; the table keeps its rows, and the next DataUnBinding
            // copies whatever the cleared controls return into the bound row.
            this.DataClearPerControl(this.Controls);
        }

        #endregion

        #region 리얼사용 메서드

        private void DataBindingPerControl(System.Windows.Forms.Control.ControlCollection Cons)
        {
            foreach (System.Windows.Forms.Control ctlCons in Cons)
            {
                // The exact-type check skips LabelDev itself but not classes derived from it.
                if (ctlCons.GetType() == typeof(LabelDev)) 
                {}    
                else
                {
                    IDevControl ctlDev = ctlCons as IDevControl;
                    if (ctlDev == null)
                    {
                        if (ctlCons.HasChildren) //하위 컨트롤의 하위 컨트롤이 있으면
                            this.DataBindingPerControl(ctlCons.Controls); //재귀호출
                    }
                    else //IDevControl 이면
                    {
                        // Controls whose BindingField names no column in the table are skipped.
                        int Index = dataSource.Columns.IndexOf(ctlDev.BindingField);
                        if (Index != -1)
                        {
                            // A positive MaxLength on the column caps the control's input. Columns
                            // without a positive limit leave the control's MaxLength as it was.
                            if (dataSource.Columns[Index].MaxLength > 0)
                                ctlDev.MaxLength = dataSource.Columns[Index].MaxLength;

                            ctlDev.EditValue = dataSource.Rows[rowIndex][Index]; //데이터 입력
                        }
                    }
                }
            }
        }

        private void DataUnBindingPerControl(System.Windows.Forms.Control.ControlCollection Cons, ref string strErrorItem)
        {
            foreach (System.Windows.Forms.Control ctlCons in Cons)
            {
                if (ctlCons.GetType() == typeof(LabelDev))
                { }
                else
                {
                    IDevControl ctlDev = ctlCons as IDevControl;
                    if (ctlDev == null)
                    {
                        if (ctlCons.HasChildren) //하위 컨트롤의 하위 컨트롤이 있으면
                            this.DataUnBindingPerControl(ctlCons.Controls, ref strErrorItem); //재귀호출
                    }
                    else //IDevControl 이면
                    {
                        int Index = dataSource.Columns.IndexOf(ctlDev.BindingField);
                        if (Index != -1) //테이블 구조에 있는 것이라면
                        {
                            if (!ctlDev.AllowEmpty) //필수 항목인지
                            {
                                // Each failing required control takes focus in turn, so the last
                                // one found in traversal order keeps it.
                                if (SF.IsNullOrEmpty(ctlDev.EditValue))
                                {
                                    ctlCons.Focus(); //포커스 이동
                                    if (strErrorItem != "")  strErrorItem += " , ";                                    
                                    strErrorItem += ctlDev.BindingField; //에러 구분자 부여                                    
                                }
                            }

                            // A value that differs from the bound row marks the container Changed.
                            if (!SF.IsSameValue(dataSource.Rows[rowIndex][Index], ctlDev.EditValue))  
                                dataState = DataState.Changed;//데이터 변경 저장
                                                        
                            //long 형변환
                            if (dataSource.Columns[Index].DataType == typeof(System.Int64))
                            {
                                // Int64 columns take the text form of EditValue through
                                // long.TryParse. "42" is stored as 42, while an empty value or
                                // "1,000", which the default integer style rejects, is stored as
                                // DBNull.
                                long lngValue;
                                if (long.TryParse(Convert.ToString(ctlDev.EditValue), out lngValue))
                                    this.dataSource.Rows[this.rowIndex][Index] = lngValue;
                                else
                                    this.dataSource.Rows[this.rowIndex][Index] = DBNull.Value;
                            }
                            else 
                            {
                                //Default
                                if (ctlDev.GetType() == typeof(RadioBoxDev))
                                {
                                    // A RadioBoxDev whose value prints as an empty string leaves
                                    // the row's value as it was instead of overwriting it; the
                                    // check matches the exact type only.
                                    if (ctlDev.EditValue.ToString() != "")
                                        this.dataSource.Rows[this.rowIndex][Index] = ctlDev.EditValue;
                                }
                                else
                                    this.dataSource.Rows[this.rowIndex][Index] = ctlDev.EditValue; //데이터 바인딩
                            }
                        }
                    }
                }
            }
        }

        private void DataClearPerControl(System.Windows.Forms.Control.ControlCollection Cons)
        {
            foreach (System.Windows.Forms.Control ctlCons in Cons)
            {
                if (ctlCons.GetType() == typeof(LabelDev))
                { }
                else
                {
                    IDevControl ctlDev = ctlCons as IDevControl;
                    if (ctlDev == null)
                    {
                        if (ctlCons.HasChildren) //하위 컨트롤의 하위 컨트롤이 있으면
                            this.DataClearPerControl(ctlCons.Controls); //재귀호출
                    }
                    else //IDevControl 이면
                    {
                        ctlDev.EditValue = "";
                    }
                }
            }
        }

        #endregion

        #region 이벤트 사용 메서드

        private void OnDataModeChanged()
        {
            // Edit enables every IDevControl found and View disables them; no other mode changes
            // the controls.
            if (this.dataMode == DataMode.Edit)
                this.DataModeChangedPerControl(this.Controls,true);

            if (this.dataMode == DataMode.View)
                this.DataModeChangedPerControl(this.Controls, false);
        }

        private void DataModeChangedPerControl(System.Windows.Forms.Control.ControlCollection Cons, bool blEdit)
        {
            foreach (System.Windows.Forms.Control ctlCons in Cons)
            {
                if (ctlCons.GetType() == typeof(LabelDev))
                { }
                else
                {
                    IDevControl ctlDev = ctlCons as IDevControl;
                    if (ctlDev == null)
                    {
                        if (ctlCons.HasChildren) //하위 컨트롤의 하위 컨트롤이 있으면
                            this.DataModeChangedPerControl(ctlCons.Controls,blEdit); //재귀호출
                    }
                    else //IDevControl 이면
                    {
                        // Only the IDevControls themselves change; the containers between them
                        // keep their Enabled state.
                        ctlDev.Enabled = blEdit;
                    }
                }
            }
        }

        #endregion


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
               
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// The explicit implementation hands IDevContainer callers the panel's own Controls
        /// collection.
        /// </summary>
        System.Windows.Forms.Control.ControlCollection IDevContainer.Controls
        {
            get { return this.Controls; }
        }
        #endregion


    }
}
