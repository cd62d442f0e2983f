using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Rallelix.Framework.Library;

namespace Rallelix.Framework.Controls
{
	#region TabControlDev

	/// <summary>
	/// TabControl 상속받아 일부기능 변경
	/// </summary>
	public class TabControlDev : TabControl, IDevContainer, IDevContainerDataBinder
	{
		#region 멤버변수

		private IContainer components = null;
		private bool allowBaseThema = true;
		private DataTable dataSource = null;
		private DataMode dataMode;
		private DataState dataState;
		/// <summary>
		/// -1 means no row is bound; DataUnBinding and RowDelete throw while it has this value.
		/// </summary>
		private int rowIndex = -1;
		private string spQueryName = "";
		private string spSaveName = "";

		#endregion

		#region 함수

		#region 생성자, 기본값 설정

		public TabControlDev()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			SetDefault();
		}

		public TabControlDev(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			SetDefault();
		}

		/// <summary>
		/// A new container starts in Edit mode with UnChanged state; both constructors call this after
		/// InitializeComponent.
		/// </summary>
		private void SetDefault()
		{
			allowBaseThema = true;
			dataMode = DataMode.Edit;
			dataState = DataState.UnChanged;
		}
		#endregion

		#region Dispose()

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent()

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IDevContainer 구현

		/// <summary>
		/// 테마 사용유무
		/// </summary>
		[Category("DevContainer")]
		public bool AllowBaseThema
		{
			get
			{
				return allowBaseThema;
			}
			set
			{
				allowBaseThema = value;
			}
		}

		/// <summary>
		/// 데이터 테이블
		/// </summary>
		[Browsable(false)]
		public DataTable DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		/// <summary>
		/// 쿼리 저장프로시져 이름
		/// </summary>
		[Category("DevContainer")]
		public string SPQueryName
		{
			get
			{
				return spQueryName;
			}
			set
			{
				spQueryName = value;
			}
		}

		/// <summary>
		/// 저장 저장프로시져 이름
		/// </summary>
		[Category("DevContainer")]
		public string SPSaveName
		{
			get
			{
				return spSaveName;
			}
			set
			{
				spSaveName = value;
			}
		}

		/// <summary>
		/// 데이터 상태
		/// </summary>
		[Category("DevContainer")]
		public DataState DataState
		{
			get
			{
				return dataState;
			}
			set
			{
				dataState = value;
			}
		}

		/// <summary>
		/// 데이터 모드
		/// </summary>
		[Category("DevContainer")]
		public DataMode DataMode
		{
			get
			{
				return dataMode;
			}
			set
			{
				dataMode = value;
			}
		}

		[Browsable(false)]
		public int RowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		/// <summary>
		/// The container is exposed through IDevContainer as its own Controls collection, which
		/// holds the tab pages that the binding methods walk through.
		/// </summary>
		Control.ControlCollection IDevContainer.Controls
		{
			get
			{
				return this.Controls;
			}
		}

		#endregion

		#region 함수(IDevContainerDataBinder 구현)
		/// <summary>
		/// 데이터 바인딩
		/// </summary>
		/// <param name="dtData"></param>
		/// <param name="dtRowIndex"></param>
		public void DataBinding(DataTable dtData, int dtRowIndex)
		{
			// 데이터 바인딩 준비작업
			if (dtData == null)
				throw new Exception("바인딩 하려는 데이터 테이블이 비어있습니다.");

			// Only -1 is rejected here; any other negative index, or one past the last row, fails
			// later when DataBindingPerControl reads the row.
			if (dtRowIndex == -1)
				throw new Exception("바인딩 하려는 데이터 테이블의 줄번호가 없습니다." + "\r\n" + "줄번호 : (" + dtRowIndex.ToString() + ")");

			//Primary Key 초기화
			dtData.PrimaryKey = null;

			//NULL을 허용하지 않는 모든 컬럼에 NULL 허용 상태로 설정
			foreach (DataColumn col in dtData.Columns)
			{
				if (!col.AllowDBNull)
					col.AllowDBNull = true;
			}
			
			//바인딩할 데이터 테이블에 줄이 없는 경우 새 줄 추가
			if (dtData.Rows.Count == 0)
				dtData.Rows.Add(dtData.NewRow());

			// 기존 DataSource 초기화
			dataSource = null;

			// DataSource에 바인딩 할 테이블 설정
			dataSource = dtData;

			// 현재 바인딩 줄 번호 설정
			rowIndex = dtRowIndex;

			// 컨테이너에 포함된 각 컨트롤 바인딩
			DataBindingPerControl(Controls);
		}

		public bool DataUnBinding()
		{
			if (DataSource == null)
				throw new Exception("바인딩된 데이터가 없습니다.");

			if (RowIndex == -1)
				throw new Exception("바인딩된 열 정보가 없습니다.");

			// Gathers the BindingField names of required fields left empty; an empty string means
			// every required field has a value.
			string strErrorItem = "";

			// 컨테이너에 포함된 각 컨트롤 바인딩 해제
			DataUnBindingPerControl(Controls, ref strErrorItem);

			if (strErrorItem != "")
			{
				MessageBox.Show(strErrorItem + " 은 필수 입력항목입니다.");
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// 줄 삭제
		/// </summary>
		public void RowDelete()
		{
			if (dataSource == null)
				throw new Exception("바인딩된 데이터가 없습니다.");

			if (rowIndex == -1)
				throw new Exception("바인딩된 열정보가 없습니다.");

			//데이터 테이블에서 선택한 열을 삭제로 표시한다.
			//참고: DataTable.RowDelete()를 사용하지 마라
			dataSource.Rows[rowIndex].Delete();
			// The index moves back to the previous row; deleting row 0 leaves -1, which makes
			// DataUnBinding and RowDelete throw until DataBinding is called again.
			rowIndex--;
			// The controls show the row now at the index, so writing them back leaves that row as
			// it is instead of copying the deleted row over it.
			if (rowIndex >= 0) DataBindingPerControl(Controls);
		}

		/// <summary>
		/// 현재 바인딩된 DataSource에서 연결된 테이블의 모든 데이터를 제거한다.
		/// </summary>
		public void DataClear()
		{
			if (dataSource == null)
				return;

			// Clear removes every row, so DataBinding adds a fresh blank row and the controls are
			// refilled with empty values; DataMode and DataState are left unchanged.
			dataSource.Clear();
			DataBinding(dataSource, 0);
		}

		/// <summary>
		/// 컨테이너에 포함된 모든 컨트롤의 정보를 지운다.
		/// </summary>
		public void DataClearAll()
		{
			// Only the controls are emptied; the bound table and RowIndex are left as they are.
			DataClearPerControl(Controls);
		}
		#endregion

		#region DataBindingPerControl()

		/// <summary>
		/// 컨트롤 컬렉션에 포함된 각 컨트롤 바인딩
		/// </summary>
		/// <param name="Cons"></param>
		private void DataBindingPerControl(Control.ControlCollection Cons)
		{
			//컨테이너 컨트롤에 포함된 각 컨트롤 바인딩
			foreach (Control control in Cons)
			{
				// The match is on the exact type, so classes derived from LabelDev are not
				// skipped.
				if (control.GetType() == typeof(LabelDev))
					continue;

				IDevControl devControl = control as IDevControl;

				// Only controls that are not IDevControl are searched for children; controls
				// nested inside an IDevControl are never reached.
				if (devControl == null)
				{
					if (control.HasChildren)
						DataBindingPerControl(control.Controls);
				}
				else
				{
					// This needs dataSource to be set, so it is only reached from DataBinding
					// after the table has been assigned.
					int index = dataSource.Columns.IndexOf(devControl.BindingField);

					if (index != -1)
					{
						// 글자수 제한
						if (dataSource.Columns[index].MaxLength > 0)
							devControl.MaxLength = dataSource.Columns[index].MaxLength;

						// 바인딩
						devControl.EditValue = dataSource.Rows[rowIndex][index];
					}
				}
			}
		}
		#endregion

		#region DataUnBindingPerControl()
		/// <summary>
		/// 컨트롤 컬렉션에 포함된 각 컨트롤 바인딩 해제
		/// </summary>
		/// <param name="Cons"></param>
		/// <param name="strErrorItem"></param>
		private void DataUnBindingPerControl(Control.ControlCollection Cons, ref string strErrorItem)
		{
			//컨테이너 컨트롤에 포함된 각 컨트롤 바인딩 해제
			foreach (Control control in Cons)
			{
				if (control.GetType() == typeof(LabelDev))
					continue;

				IDevControl devControl = control as IDevControl;

				if (devControl == null)
				{
					if (control.HasChildren)
						DataUnBindingPerControl(control.Controls, ref strErrorItem);
				}
				else
				{
					// Controls whose BindingField is not a column of the table are skipped and
					// keep their current value.
					int index = dataSource.Columns.IndexOf(devControl.BindingField);

					if (index != -1)
					{
						//공백허용 검사
						if (!devControl.AllowEmpty)
						{
							// Every control's value is still written back below even when a
							// required field is empty, so a false result from DataUnBinding comes
							// after the row has already been updated.
							if (SF.IsNullOrEmpty(devControl.EditValue))
							{
								// Focus moves to each empty required control in turn, so the last
								// one found ends up focused.
								control.Focus();

								// Names are joined with " , ", for example "Name , Tel", and the
								// message becomes "Name , Tel 은 필수 입력항목입니다.".
								if (strErrorItem != "")
									strErrorItem = strErrorItem + " , ";

								// This is set to Changed here and is never reset to UnChanged, so the
								// state stays Changed until the caller changes it.
								strErrorItem = strErrorItem + devControl.BindingField;
							}
						}
						// 데이터를 수정했는지 검사
						if (!SF.IsSameValue(dataSource.Rows[rowIndex][index], devControl.EditValue))
							dataState = DataState.Changed;

						//바인딩
						dataSource.Rows[rowIndex][index] = devControl.EditValue;
					}
				}

			}
		}
		
		#endregion

		#region DataClearPerControl()
		/// <summary>
		/// 컨트롤 컬렉션에 포함된 각 컨트롤의 정보를 지운다.
		/// </summary>
		/// <param name="Cons"></param>
		private void DataClearPerControl(Control.ControlCollection Cons)
		{
			//컨테이너 컨트롤에 포함된 각 컨트롤 바인딩
			foreach (Control control in Cons)
			{
				if (control.GetType() == typeof(LabelDev))
					continue;

				IDevControl devControl = control as IDevControl;

				if (devControl == null)
				{
					if (control.HasChildren)
						DataClearPerControl(control.Controls);
				}
				else
					devControl.EditValue = "";
			}
		}
		#endregion
	}
	#endregion

	#endregion
}
