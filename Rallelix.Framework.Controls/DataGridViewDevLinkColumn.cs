/*
 * Adds a link column to the grid whose binding settings are stored on a DataGridViewDevLinkCell
 * template. The constructor installs that template, and every DevComponent property reads and
 * writes through it, throwing when the template is null. Each setter also keeps a copy in a
 * private field, and Clone carries those fields over to the copy. Setting BindingField also sets
 * DataPropertyName. The explicit IDevColumn members expose the inherited column properties through
 * the interface.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Rallelix.Framework.Library;
using System.ComponentModel;
using System.Data;
namespace Rallelix.Framework.Controls
{
	/// <summary>
	/// LinkLable컨트롤 입니다.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(LinkLabel))]
	public class DataGridViewDevLinkColumn : DataGridViewLinkColumn, IDevColumn
	{
		private string _BindingField;
		private string _BindingComponent;
		private string _BindingPopup;
		private string _BindingPopupField;
		private string _AddWhereQuery;
		private bool _AllowEmpty = true;

		private bool _AllowBaseThema = true;

		/// <summary>
		/// 32767 is Int16.MaxValue.
		/// </summary>
		private int _MaxLength = 32767;

		public DataGridViewDevLinkColumn()
		{
			// Every new column starts with a DataGridViewDevLinkCell template, so the property
			// getters below have a template to read.
			CellTemplate = new DataGridViewDevLinkCell();
		}
		/// <summary>
		/// The base clone copies only standard column state; the extra binding settings are copied
		/// by hand so designer copies keep them.
		/// </summary>
		public override object Clone()
		{
			// The result is used without a null check, so the base clone must return an instance
			// of this same type.
			DataGridViewDevLinkColumn result = base.Clone() as DataGridViewDevLinkColumn;

			result._BindingField = _BindingField;
			result._BindingComponent = _BindingComponent;
			result._BindingPopup = _BindingPopup;
			result._BindingPopupField = _BindingPopupField;
			result._AddWhereQuery = _AddWhereQuery;
			result._AllowEmpty = _AllowEmpty;
			result._AllowBaseThema = _AllowBaseThema;
			result._MaxLength = _MaxLength;
			return result;
		}

		/// <summary>
		/// This gives a typed view of the inherited template. The setter refuses other cell types,
		/// so the properties below can rely on the template type.
		/// </summary>
		[Browsable(false)]
		public DataGridViewDevLinkCell CellTemplate
		{
			get
			{
				// The as-cast yields null when the inherited template is of another type, and the
				// properties below then report the template as missing.
				return base.CellTemplate as DataGridViewDevLinkCell;
			}
			set
			{
				// Null is accepted here, but then every property below throws until a template is
				// set again.
				if ((value != null) && !(value is DataGridViewDevLinkCell))
				{
					throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be DataGridViewDevLinkCell");
				}
				base.CellTemplate = value;
			}
		}
		[Category("DevComponent")]
		public string AddWhereQuery
		{
			get
			{
				// The template is checked before use, so a missing template fails with a clear
				// message instead of a null reference.
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.AddWhereQuery;
			}
			set
			{
				// A null where-clause is stored as an empty string.
				if (value == null) value = "";
				// The check comes before any write, so a failed set changes neither the template
				// nor the field.
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.AddWhereQuery = value;
				// The value goes to both the template and the column's own field; the getters read
				// only the template, so the fields only carry values into Clone.
				_AddWhereQuery = value;
			}
		}
		[Category("DevComponent")]
		public bool AllowBaseThema
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.AllowBaseThema;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				// The template is written before the field; rows created from the template pick up
				// the new value.
				CellTemplate.AllowBaseThema = value;
				_AllowBaseThema = value;
			}
		}
		[Category("DevComponent")]
		public bool AllowEmpty
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.AllowEmpty;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.AllowEmpty = value;
				_AllowEmpty = value;
			}
		}

		[Category("DevComponent")]
		public string BindingComponent
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.BindingComponent;
			}
			set
			{
				// Unlike AddWhereQuery, a null value is stored as it is here, so the getter can
				// return null.
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.BindingComponent = value;
				_BindingComponent = value;
			}
		}

		[Category("DevComponent")]
		public string BindingPopup
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.BindingPopup;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.BindingPopup = value;
				_BindingPopup = value;
			}
		}

		[Category("DevComponent")]
		public string BindingPopupField
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.BindingPopupField;
			}
			set
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.BindingPopupField = value;
				_BindingPopupField = value;
			}
		}
		[Category("DevComponent")]
		public string BindingField
		{
			get
			{
				// BindingField is read back from the template, even though its setter also changes
				// DataPropertyName.
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.BindingField;
			}
			set
			{

				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.BindingField = value;
				_BindingField = value;
				// Setting the binding field also sets DataPropertyName, so the grid binds this
				// column to the same data column.
				this.DataPropertyName = value;
			}
		}

		[Category("DevComponent")]
		public int MaxLength
		{
			get
			{
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				return CellTemplate.MaxLength;
			}
			set
			{
				// No range is enforced: zero or a negative number is passed to the template
				// unchanged.
				if (CellTemplate == null)
					throw new InvalidOperationException("DataGridViewColumn: CellTemplate required");
				CellTemplate.MaxLength = value;
				_MaxLength = value;
			}
		}

		public void SetValue(object val)
		{

		}

		public object GetValue()
		{
			return null;
		}
		public object DefaultCellTemplate
		{
			get
			{
				// The typed template is returned as object, so callers that use IDevColumn get it
				// without knowing the cell type.
				return CellTemplate;
			}
			set
			{
				// A template of any other type becomes null here rather than raising the cast
				// exception of the typed setter.
				CellTemplate = value as DataGridViewDevLinkCell;
			}
		}


		public DataTable DataSourceBinding
		{
			get
			{
				return null;
			}
			set
			{

			}
		}
		/// <summary>
		/// The explicit IDevColumn members forward to the inherited properties, so the interface
		/// reads and writes the same state the grid uses.
		/// </summary>
		DataGridViewColumnSortMode IDevColumn.SortMode
		{
			get
			{
				return this.SortMode;
			}
			set
			{
				this.SortMode = value;
			}
		}

		/// <summary>
		/// Any checks made by the inherited AutoSizeMode setter still apply when it is set through
		/// the interface.
		/// </summary>
		DataGridViewAutoSizeColumnMode IDevColumn.AutoSizeMode
		{
			get
			{
				return this.AutoSizeMode;
			}
			set
			{
				this.AutoSizeMode = value;
			}

		}
		int IDevColumn.DividerWidth
		{
			get
			{
				return this.DividerWidth;
			}
			set
			{
				this.DividerWidth = value;
			}
		}
		float IDevColumn.FillWeight
		{
			get
			{
				return this.FillWeight;
			}
			set
			{
				this.FillWeight = value;
			}
		}
		/// <summary>
		/// Setting MinimumWidth goes through the inherited setter, which can also change Width.
		/// </summary>
		int IDevColumn.MinimumWidth
		{
			get
			{
				return this.MinimumWidth;
			}
			set
			{
				this.MinimumWidth = value;
			}
		}
		/// <summary>
		/// Any range check in the inherited Width setter, such as one against MinimumWidth, applies
		/// unchanged here.
		/// </summary>
		int IDevColumn.Width
		{
			get
			{
				return this.Width;
			}
			set
			{
				this.Width = value;
			}
		}
		/// <summary>
		/// Header text set here is the same text the grid shows in its column header.
		/// </summary>
		string IDevColumn.HeaderText
		{
			get
			{
				return this.HeaderText;
			}
			set
			{
				this.HeaderText = value;
			}
		}
		/// <summary>
		/// The tooltip text is forwarded in the same way, with no change to its value.
		/// </summary>
		string IDevColumn.ToolTipText
		{
			get
			{
				return this.ToolTipText;
			}
			set
			{
				this.ToolTipText = value;
			}
		}
	}
}
