using System;
using System.Windows.Forms;
using System.Data;
using Rallelix.Framework.Library;
using System.ComponentModel;

namespace Rallelix.Framework.Controls
{
	/// <summary>
	/// 스플릿 컨테이너 컨트롤 입니다.
	/// </summary>
	public class SplitContainerDev : System.Windows.Forms.SplitContainer, IDevContainer, IDevContainerDataBinder
	{
		private System.ComponentModel.IContainer components = null;
		private bool allowBaseThema = true;
		private DataTable dataSource = null;
		private int rowIndex = -1;
		private DataMode dataMode;
		private DataState dataState;
		private string spQueryName = "";
		private string spSaveName = "";

		public SplitContainerDev()
		{
			InitializeComponent();

			SetDefault();
		}
		public SplitContainerDev(System.ComponentModel.IContainer container)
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
			allowBaseThema = true;
			dataMode = DataMode.Edit;
			dataState = DataState.UnChanged;
		}
		/// <summary>
		/// 베이스 쓰래드의 테마를 적용할껀지를 나타냅니다.
		/// </summary>
		[Category("DevContainer")]
		public bool AllowBaseThema
		{
			get { return allowBaseThema; }
			set { allowBaseThema = value; }
		}
		/// <summary>
		/// 바인딩된 데이터를 얻어옵니다.
		/// </summary>
		[Browsable(false)]
		public DataTable DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		[Category("DevContainer")]
		public string SPQueryName
		{
			get { return spQueryName; }
			set { spQueryName = value; }
		}
		[Category("DevContainer")]
		public string SPSaveName
		{
			get { return spSaveName; }
			set { spSaveName = value; }
		}

		[Category("DevContainer")]
		public DataState DataState
		{
			get { return dataState; }
			set { dataState = value; }
		}
		/// <summary>
		/// 데이터 모드
		/// </summary>
		[Category("DevContainer")]
		public DataMode DataMode
		{
			get { return dataMode; }
			set { dataMode = value; }
		}

		/// <summary>
		/// 바인딩된 열을 얻어옵니다.
		/// </summary>
		[Browsable(false)]
		public int RowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}
		/// <summary>
		/// 컨테이너 컨트롤에 데이터를 바인딩 합니다.
		/// </summary>
		/// <param name="dtData">바인딩할 데이터 테이블</param>
		/// <param name="dtRowIndex">바인딩할 데이터테이블의 줄번호</param>
		public void DataBinding(DataTable dtData, int dtRowIndex)
		{
			if (dtData == null) throw new Exception("바인딩 하려는 데이터 테이블이 비어있습니다.");
			// Only -1 is rejected; any other index outside the row range fails later when a row is
			// read.
			if (dtRowIndex == -1) throw new Exception("바인딩 하려는 데이터 테이블의 줄번호가 없습니다.\r\n줄번호 : (-1)");

			// The key is dropped and every column made nullable so that a blank row can be added
			// and partly filled controls can be written back without constraint errors.
			dtData.PrimaryKey = null;

			foreach (DataColumn item in dtData.Columns)
			{
				if (!item.AllowDBNull) item.AllowDBNull = true;
			}
			// An empty table gets one blank row so that row index 0 exists for binding, as
			// DataClear relies on.
			if (dtData.Rows.Count == 0) dtData.Rows.Add(dtData.NewRow());

			dataSource = null;
			dataSource = dtData;
			rowIndex = dtRowIndex;

			DataBindingPerControl(this.Controls);
		}
		/// <summary>
		/// 컨테이너 바인딩을 해제, 바인딩된 값을 갱신합니다.
		/// </summary>
		/// <returns></returns>
		public bool DataUnBinding()
		{

			if (DataSource == null) throw new Exception("바인딩된 데이터가 없습니다.");
			if (RowIndex == -1) throw new Exception("바인딩된 열 정보가 없습니다.");

			string strErrorItem = "";

			// The write-back runs over every bound control even when a required field is empty.
			DataUnBindingPerControl(this.Controls, ref strErrorItem);

			if (strErrorItem != "")
			{
				// All missing required fields are collected first and shown in one message, for
				// example "A , B 은 필수 입력항목입니다."; values are still written back before returning
				// false.
				MessageBox.Show(strErrorItem + " 은 필수 입력항목입니다.");
				return false;
			}

			return true;
		}
		/// <summary>
		/// 바인딩된 열을 삭제 합니다.
		/// </summary>
		public void RowDelete()
		{
			if (dataSource == null) throw new Exception("바인딩된 데이터가 없습니다.");
			if (rowIndex == -1) throw new Exception("바인딩된 열정보가 없습니다.");

			// Delete only marks the row; in an added row it is removed at once, shifting later
			// rows. The index then moves back one, and from row 0 it becomes -1, so later
			// unbinding throws until a new row is bound.
			dataSource.Rows[rowIndex].Delete();
			rowIndex--;
			// The controls show the row now at the index, so writing them back leaves that row as
			// it is instead of copying the deleted row over it.
			if (rowIndex >= 0) DataBindingPerControl(Controls);


		}

		/// <summary>
		/// 컨테이너의 모든 컨트롤의 값을 초기화 합니다.
		/// </summary>
		public void DataClear()
		{
			if (dataSource == null) return;
			// Clearing removes all rows, then rebinding at index 0 adds one blank row and blanks
			// every bound control.
			dataSource.Clear();
			DataBinding(dataSource, 0);

		}

		private void DataBindingPerControl(System.Windows.Forms.Control.ControlCollection Cons)
		{
			foreach (Control item in Cons)
			{
				// Labels are skipped even when they have children; an IDevControl is bound even
				// when it has child controls, and any other control with children is searched
				// recursively.
				if (item.GetType() == typeof(LabelDev))
				{

				}
				//재귀 호출
				else if (item.HasChildren && !(item is IDevControl))
				{
					DataBindingPerControl(item.Controls);
				}
				else
				{
					IDevControl box = item as IDevControl;
					if (box == null) continue;

					int intI = dataSource.Columns.IndexOf(box.BindingField);

					if (intI != -1)
					{
						// A column MaxLength of -1 means no limit, so the control keeps its own
						// length in that case.
						if (dataSource.Columns[intI].MaxLength > 0) box.MaxLength = dataSource.Columns[intI].MaxLength;
						box.EditValue = dataSource.Rows[rowIndex][intI];
					}
				}
			}
		}

		private void DataUnBindingPerControl(System.Windows.Forms.Control.ControlCollection Cons, ref string strErrorItem)
		{
			foreach (Control item in Cons)
			{

				// 라벨일 경우
				if (item.GetType() == typeof(LabelDev))
				{

				}
				//재귀 호출
				else if (item.HasChildren && !(item is IDevControl))
				{
					DataUnBindingPerControl(item.Controls, ref strErrorItem);
				}
				else
				{
					IDevControl box = item as IDevControl;
					if (box == null) continue;

					int intI = dataSource.Columns.IndexOf(box.BindingField);

					if (intI != -1)
					{
						if (!box.AllowEmpty)
						{
							if (SF.IsNullOrEmpty(box.EditValue))
							{
								// Focus moves to each empty required control in turn, so the last
								// one found ends up focused.
								item.Focus();
								if (strErrorItem != "") strErrorItem += " , ";
								strErrorItem += box.BindingField;
							}
						}
						// Any change in a bound value marks the container as Changed; an
						// unchanged row keeps its current state.
						if (!SF.IsSameValue(dataSource.Rows[rowIndex][intI], box.EditValue))
							dataState = DataState.Changed;

						dataSource.Rows[rowIndex][intI] = box.EditValue;

					}
				}
			}
		}

		#region 컴포넌트 디자이너에서 생성한 코드
		/// <summary>
		/// 외부 소스에서 Dispose에 정리가 필요하지 않는지 확인하십시오.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		System.Windows.Forms.Control.ControlCollection IDevContainer.Controls
		{
			get
			{
				return this.Controls;
			}
		}
	}
}
