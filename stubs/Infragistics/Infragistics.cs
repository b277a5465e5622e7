// Stand-in for the Infragistics WinForms grid (Infragistics.Win, UltraWinGrid, UltraWinDataSource),
// which no registry here serves. It holds only the members that CyreZo calls, written from those
// callers: UltraGrid is WinForms' own DataGridView, and the layout and appearance settings that the
// program's behaviour does not rest on only hold their value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum HAlign { Left, Center }
	public enum VAlign { Middle }
	public enum TextTrimming { Word }
	public enum GradientStyle { Vertical, Horizontal }
	public enum GradientAlignment { Element, Form }
	public enum Alpha { UseAlphaLevel }
	public enum UIElementBorderStyle { Solid, Dotted }
	public enum HeaderStyle { WindowsXPCommand }
	public enum ShowInkButton { WhenInkAvailable }

	/// <summary>
	/// A list that also takes the designer's object arrays.
	/// </summary>
	public class ItemList<T> : List<T>
	{
		public void AddRange(object[] items)
		{
			foreach (object item in items)
				Add((T)item);
		}
	}

	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
		public DefaultableBoolean Underline { get; set; }
		public string UnderlineAsString { get; set; }
	}

	/// <summary>
	/// How an element looks. A grid cell shows its ForeColor, FontData and Cursor.
	/// </summary>
	public class Appearance
	{
		public Appearance() { FontData = new FontData(); }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Alpha BackColorAlpha { get; set; }
		public Color BackColorDisabled { get; set; }
		public Color BackColorDisabled2 { get; set; }
		public GradientAlignment BackGradientAlignment { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public Color BorderColor { get; set; }
		public Cursor Cursor { get; set; }
		public FontData FontData { get; private set; }
		public Color ForeColor { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public HAlign TextHAlign { get; set; }
		public TextTrimming TextTrimming { get; set; }
		public VAlign TextVAlign { get; set; }
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowAddNew { No }
	public enum AutoFitStyle { ResizeAllColumns }
	public enum CellClickAction { CellSelect, RowSelect }
	public enum HeaderClickAction { SortSingle, SortMulti }
	public enum Scrollbars { Vertical }
	public enum ScrollBounds { ScrollToFill }
	public enum ScrollStyle { Immediate }
	public enum SelectType { None, Single }
	public enum SortIndicator { Descending }

	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row) { Row = row; }
		public UltraGridRow Row { get; private set; }
	}

	/// <summary>
	/// The grid: a DataGridView bound to DataSource as soon as that is set. Its rows, active row
	/// and cells are seen through UltraGridRow and UltraGridCell.
	/// </summary>
	public class UltraGrid : DataGridView
	{
		private int activeRowIndex = -1;
		private CurrencyManager boundList;

		public event EventHandler AfterCellActivate;
		public event EventHandler AfterRowActivate;
		/// <summary>Raised once for each row as it comes into the grid.</summary>
		public event InitializeRowEventHandler InitializeRow;

		public UltraGrid()
		{
			AllowUserToAddRows = false;
			DisplayLayout = new UltraGridLayout(this);
		}

		public UltraGridLayout DisplayLayout { get; private set; }

		public UltraGridRow ActiveRow
		{
			get { return CurrentRow == null ? null : new UltraGridRow(CurrentRow); }
		}

		public new List<UltraGridRow> Rows
		{
			get
			{
				List<UltraGridRow> rows = new List<UltraGridRow>();
				foreach (DataGridViewRow row in base.Rows)
					rows.Add(new UltraGridRow(row));
				return rows;
			}
		}

		/// <summary>
		/// Binds now. The DataGridView binds anew when its handle is made, which would drop what is
		/// set on the bound columns and rows: the handle is made here, before that.
		/// </summary>
		public void DataBind()
		{
			if (!IsHandleCreated)
				CreateHandle();
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			int rowIndex = CurrentCell == null ? -1 : CurrentCell.RowIndex;
			if (rowIndex >= 0 && AfterCellActivate != null)
				AfterCellActivate(this, EventArgs.Empty);
			if (rowIndex != activeRowIndex)
			{
				activeRowIndex = rowIndex;
				if (rowIndex >= 0 && AfterRowActivate != null)
					AfterRowActivate(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Follows the bound list once the grid has bound to it, to initialize the rows it adds.
		/// </summary>
		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			if (boundList != null)
				boundList.ListChanged -= BoundListChanged;
			boundList = (CurrencyManager)BindingContext[DataSource, DataMember];
			boundList.ListChanged += BoundListChanged;
			InitializeRows(0);
		}

		/// <summary>
		/// Runs after the grid's own handler: an added item is the grid's last row; a list that
		/// was reset or moved gives new rows throughout.
		/// </summary>
		private void BoundListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemAdded)
				InitializeRows(base.Rows.Count - 1);
			else if (e.ListChangedType != ListChangedType.ItemChanged && e.ListChangedType != ListChangedType.ItemDeleted)
				InitializeRows(0);
		}

		private void InitializeRows(int first)
		{
			for (int i = first; i < base.Rows.Count && InitializeRow != null; i++)
				InitializeRow(this, new InitializeRowEventArgs(new UltraGridRow(base.Rows[i])));
		}

		/// <summary>
		/// The grid takes the cursor of the cell under the mouse.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HitTestInfo hit = HitTest(e.X, e.Y);
			Appearance appearance = hit.RowIndex < 0 || hit.ColumnIndex < 0 ? null : base.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Tag as Appearance;
			Cursor = appearance != null && appearance.Cursor != null ? appearance.Cursor : Cursors.Default;
		}

		/// <summary>
		/// Draws a cell whose value is an Image as that image, centred, and the line under the text
		/// of an underlined cell, which this machine's GDI+ leaves out of underlined fonts.
		/// </summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			Image image = e.Value as Image;
			Appearance appearance = base.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as Appearance;
			if (image != null)
			{
				e.PaintBackground(e.ClipBounds, false);
				e.Graphics.DrawImage(image, e.CellBounds.X + (e.CellBounds.Width - image.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - image.Height) / 2, image.Width, image.Height);
			}
			else if (appearance != null && appearance.FontData.Underline == DefaultableBoolean.True)
			{
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
				Size text = TextRenderer.MeasureText(Convert.ToString(e.FormattedValue), e.CellStyle.Font);
				int y = e.CellBounds.Y + (e.CellBounds.Height + text.Height) / 2 - 1;
				using (Pen pen = new Pen(e.CellStyle.ForeColor))
					e.Graphics.DrawLine(pen, e.CellBounds.X + 2, y, e.CellBounds.X + text.Width, y);
			}
			else
				return;
			e.Handled = true;
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			Appearance appearance = base.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as Appearance;
			if (appearance == null)
				return;
			if (!appearance.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = appearance.ForeColor;
			FontStyle style = (appearance.FontData.Bold == DefaultableBoolean.True ? FontStyle.Bold : FontStyle.Regular)
				| (appearance.FontData.Underline == DefaultableBoolean.True ? FontStyle.Underline : FontStyle.Regular);
			e.CellStyle.Font = new Font(e.CellStyle.Font ?? Font, style);
		}
	}

	public class UltraGridLayout
	{
		private readonly UltraGrid grid;

		internal UltraGridLayout(UltraGrid grid)
		{
			this.grid = grid;
			BandsSerializer = new ItemList<UltraGridBand>();
			GroupByBox = new GroupByBox();
			Override = new UltraGridOverride();
		}

		public Appearance Appearance { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		public ItemList<UltraGridBand> BandsSerializer { get; private set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public DefaultableBoolean CaptionVisible { get; set; }
		public GroupByBox GroupByBox { get; private set; }
		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public UltraGridOverride Override { get; private set; }
		public Scrollbars Scrollbars { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }

		/// <summary>
		/// Band 0 holds the columns of the bound table, as the grid shows them.
		/// </summary>
		public List<UltraGridBand> Bands
		{
			get
			{
				UltraGridBand band = new UltraGridBand("Band 0", -1);
				foreach (DataGridViewColumn column in grid.Columns)
					band.Columns.Add(new UltraGridColumn(column));
				return new List<UltraGridBand>(new UltraGridBand[] { band });
			}
		}
	}

	public class GroupByBox
	{
		public Appearance Appearance { get; set; }
		public Appearance BandLabelAppearance { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public Appearance PromptAppearance { get; set; }
	}

	public class UltraGridOverride
	{
		public Appearance ActiveCellAppearance { get; set; }
		public Appearance ActiveRowAppearance { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public Appearance CardAreaAppearance { get; set; }
		public Appearance CellAppearance { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public int CellPadding { get; set; }
		public Appearance GroupByRowAppearance { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public Appearance RowAppearance { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public Appearance SelectedCellAppearance { get; set; }
		public Appearance SelectedRowAppearance { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public Appearance TemplateAddRowAppearance { get; set; }
	}

	public class UltraGridBand
	{
		public UltraGridBand(string key, int parentIndex) { Columns = new ItemList<UltraGridColumn>(); }
		public ItemList<UltraGridColumn> Columns { get; private set; }
	}

	public class UltraGridColumnHeader
	{
		public int VisiblePosition { get; set; }
	}

	/// <summary>
	/// A designer's column, or a column that the grid shows: then Width and Hidden change it.
	/// </summary>
	public class UltraGridColumn
	{
		private readonly DataGridViewColumn column;
		private int width;

		public UltraGridColumn(string key) { Header = new UltraGridColumnHeader(); }
		internal UltraGridColumn(DataGridViewColumn column) : this(column.Name) { this.column = column; }

		public Appearance CellAppearance { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public Appearance FilterOperatorAppearance { get; set; }
		public UltraGridColumnHeader Header { get; private set; }
		public ShowInkButton ShowInkButton { get; set; }
		public SortIndicator SortIndicator { get; set; }

		public bool Hidden
		{
			get { return !column.Visible; }
			set { column.Visible = !value; }
		}

		/// <summary>
		/// A shown column is never narrower than the DataGridView allows.
		/// </summary>
		public int Width
		{
			get { return column == null ? width : column.Width; }
			set
			{
				if (column == null)
					width = value;
				else
					column.Width = Math.Max(value, column.MinimumWidth);
			}
		}
	}

	public class UltraGridRow
	{
		private readonly DataGridViewRow row;

		internal UltraGridRow(DataGridViewRow row) { this.row = row; }

		public int Index { get { return row.Index; } }

		/// <summary>The item of the bound list that this row shows: a DataRowView.</summary>
		public object ListObject { get { return row.DataBoundItem; } }

		public UltraGridCell[] Cells
		{
			get
			{
				UltraGridCell[] cells = new UltraGridCell[row.Cells.Count];
				for (int i = 0; i < cells.Length; i++)
					cells[i] = new UltraGridCell(row.Cells[i]);
				return cells;
			}
		}

		/// <summary>
		/// Makes this the active row, through its first shown cell.
		/// </summary>
		public void Activate()
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				if (cell.Visible)
				{
					row.DataGridView.CurrentCell = cell;
					return;
				}
			}
		}
	}

	/// <summary>
	/// A cell; its Value is read from and written to the bound DataRow.
	/// </summary>
	public class UltraGridCell
	{
		private readonly DataGridViewCell cell;

		internal UltraGridCell(DataGridViewCell cell) { this.cell = cell; }

		public Appearance Appearance
		{
			get
			{
				if (cell.Tag == null)
					cell.Tag = new Appearance();
				return (Appearance)cell.Tag;
			}
		}

		public object OriginalValue { get { return Value; } }

		public string Text { get { return Convert.ToString(Value); } }

		public object Value
		{
			get { return ((DataRowView)cell.OwningRow.DataBoundItem).Row[cell.OwningColumn.DataPropertyName]; }
			set { ((DataRowView)cell.OwningRow.DataBoundItem).Row[cell.OwningColumn.DataPropertyName] = value; }
		}
	}
}

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// A data source made in the designer: a grid bound to it shows its columns, with no rows.
	/// </summary>
	public class UltraDataSource : Component, IListSource, ISupportInitialize
	{
		public UltraDataSource() { Band = new UltraDataBand(); }

		public UltraDataBand Band { get; private set; }

		public bool ContainsListCollection { get { return false; } }

		public IList GetList()
		{
			DataTable table = new DataTable();
			foreach (UltraDataColumn column in Band.Columns)
				table.Columns.Add(column.Key).ReadOnly = column.ReadOnly == DefaultableBoolean.True;
			return table.DefaultView;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UltraDataBand
	{
		public UltraDataBand() { Columns = new ItemList<UltraDataColumn>(); }
		public ItemList<UltraDataColumn> Columns { get; private set; }
	}

	public class UltraDataColumn
	{
		public UltraDataColumn(string key) { Key = key; }
		internal string Key { get; private set; }
		public DefaultableBoolean ReadOnly { get; set; }
	}
}
