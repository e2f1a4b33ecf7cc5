// Stand-in for the DevExpress UI suite (DevExpress.XtraGrid with its Columns and Views namespaces):
// a grid control built on a DataGridView in virtual mode over a DataTable or DataView: row handles are
// the positions in the view, edits go straight into the data rows. Combo and button editors open over
// the cell; summaries show in a footer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public class GridControl : Control, ISupportInitialize
	{
		public const int InvalidRowHandle = int.MinValue;
		internal readonly GridDgv Dgv = new GridDgv();
		internal readonly Label GroupPanel = new Label();
		internal readonly Control Footer = new Control();
		object dataSource;
		BaseView mainView;

		public GridControl()
		{
			Dgv.Dock = DockStyle.Fill;
			GroupPanel.Dock = DockStyle.Top;
			GroupPanel.Height = 24;
			GroupPanel.TextAlign = ContentAlignment.MiddleLeft;
			GroupPanel.Visible = false;
			Footer.Dock = DockStyle.Bottom;
			Footer.Visible = false;
			Controls.Add(Dgv);
			Controls.Add(Footer);
			Controls.Add(GroupPanel);
			ContextMenuChanged += delegate { Dgv.ContextMenu = ContextMenu; };
			SetStyle(ControlStyles.Selectable, false);
		}
		public new bool Focus() { return Dgv.Focus(); }
		protected override Size DefaultSize { get { return new Size(400, 200); } }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
		public BaseView MainView
		{
			get { return mainView; }
			set { mainView = value; if (value != null) value.GridControl = this; }
		}
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (value == dataSource) return;
				dataSource = value;
				GridView v = mainView as GridView;
				if (v != null) v.Bind();
			}
		}
		public void BeginInit() { }
		public void EndInit() { GridView v = mainView as GridView; if (v != null) v.Rebuild(); }
	}

	public class GridEmbeddedNavigator
	{
		public string Name { get; set; }
	}

	public class GridSummaryItem
	{
		public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
		public string FieldName { get; set; }
		public string DisplayFormat { get; set; } = "";
	}

	/// <summary>A group summary; kept only, the grid does not group rows.</summary>
	public class GridGroupSummaryItem : GridSummaryItem
	{
		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			ShowInGroupColumnFooter = showInGroupColumnFooter;
			DisplayFormat = displayFormat;
		}
		public GridColumn ShowInGroupColumnFooter { get; set; }
	}

	/// <summary>The DataGridView under the grid; Enter and Tab go to the view first.</summary>
	internal class GridDgv : DataGridView
	{
		internal GridView View;
		public GridDgv()
		{
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			AllowUserToOrderColumns = false;
			MultiSelect = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			EditMode = DataGridViewEditMode.EditOnEnter;
			VirtualMode = true;
			BackgroundColor = SystemColors.Window;
			RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		}
		// keys for an editor open over a cell stay with that editor
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (View != null && View.ProcessKey(keyData)) return true;
			return View != null && View.EditorOpen ? false : base.ProcessCmdKey(ref msg, keyData);
		}
		protected override bool ProcessDialogKey(Keys keyData)
		{
			return View != null && View.EditorOpen ? false : base.ProcessDialogKey(keyData);
		}
		// Mono's DataGridView puts its current cell on the first cell when its handle or binding context
		// comes; the view's focus stays
		internal int Own;
		protected override void OnHandleCreated(EventArgs e)
		{
			Own++;
			try { base.OnHandleCreated(e); }
			finally { Own--; }
			Resync();
		}
		protected override void OnBindingContextChanged(EventArgs e)
		{
			Own++;
			try { base.OnBindingContextChanged(e); }
			finally { Own--; }
			Resync();
		}
		void Resync()
		{
			if (View == null) return;
			if (IsHandleCreated) BeginInvoke(new MethodInvoker(View.SyncDgv));
			else View.SyncDgv();
		}
	}

	/// <summary>A cell of the DataGridView: an emptied number cell gives null, stored as DBNull (Mono's DataGridView cannot parse "" as a number).</summary>
	internal class GridCell : DataGridViewTextBoxCell
	{
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			if ("".Equals(formattedValue) && OwningColumn.ValueType != typeof(string)) return null;
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle { None, Left, Right }

	public class OptionsColumn
	{
		/// <summary>
		/// AllowMove and AllowFocus are stored but nothing reads them in this stub, so columns
		/// cannot be dragged and a column with AllowFocus false still takes the focus, unlike
		/// DevExpress, which honours both.
		/// </summary>
		public bool AllowEdit = true, AllowFocus = true, AllowMove = true, AllowSize = true, FixedWidth, ReadOnly;
		public DefaultBoolean AllowSort = DefaultBoolean.Default;
	}

	public class OptionsColumnFilter
	{
		/// <summary>
		/// The stub keeps these flags but builds no auto filter row or filter buttons, so it never
		/// filters any rows; DevExpress shows filter UI when they are on.
		/// </summary>
		public bool AllowAutoFilter = true, AllowFilter = true, ImmediateUpdateAutoFilter = true;
	}

	public class GridColumnSummaryItem : GridSummaryItem { }

	public class GridColumn : Component
	{
		string caption, fieldName;
		int visibleIndex = -1, width = 75;
		RepositoryItem edit;
		FixedStyle fixedStyle;
		internal GridView View;
		internal DataGridViewColumn DgvColumn;

		public string Name { get; set; }
		public object Tag { get; set; }
		public string Caption { get { return caption ?? ""; } set { caption = value; Changed(); } }
		public string FieldName { get { return fieldName ?? ""; } set { fieldName = value; Changed(); } }
		public int Width { get { return width; } set { width = value; Changed(); } }
		public FixedStyle Fixed { get { return fixedStyle; } set { fixedStyle = value; Changed(); } }
		public RepositoryItem ColumnEdit { get { return edit; } set { edit = value; Changed(); } }
		public bool Visible
		{
			get { return visibleIndex >= 0; }
			set { if (value != Visible) { visibleIndex = value ? int.MaxValue / 2 : -1; Changed(); } }
		}
		public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(); } }
		internal void SetVisibleIndex(int i) { visibleIndex = i; }
		public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
		void Changed() { if (View != null) View.ColumnsChanged(); }
	}

	public class GridColumnCollection : ItemCollection<GridColumn>
	{
		readonly GridView view;
		internal GridColumnCollection(GridView v) { view = v; }
		public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
		public GridColumn ColumnByFieldName(string fieldName)
		{
			foreach (GridColumn c in this) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
			foreach (GridColumn c in this) if (c.Name == fieldName) return c;
			return null;
		}
		protected override void OnChanged()
		{
			foreach (GridColumn c in this) c.View = view;
			view.ColumnsChanged();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ScrollVisibility { Never, Always, Auto }

	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public virtual GridControl GridControl { get; set; }
		public void BeginInit() { Initializing = true; }
		public void EndInit() { Initializing = false; OnEndInit(); }
		internal bool Initializing;
		internal virtual void OnEndInit() { }
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}
		public int PrevFocusedRowHandle { get; private set; }
		public int FocusedRowHandle { get; private set; }
	}
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedColumnChangedEventArgs : EventArgs
	{
		public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
		{
			PrevFocusedColumn = prevFocusedColumn;
			FocusedColumn = focusedColumn;
		}
		public GridColumn PrevFocusedColumn { get; private set; }
		public GridColumn FocusedColumn { get; private set; }
	}
	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public object Value { get; private set; }
	}
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	/// <summary>Drawing of one cell; the handler paints over the background, the text follows unless Handled.</summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(Graphics g, Rectangle bounds, int rowHandle, GridColumn column, object cellValue, string displayText)
		{
			Graphics = g; Bounds = bounds; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText;
		}
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public object CellValue { get; private set; }
		public string DisplayText { get; set; }
		public bool Handled { get; set; }
	}
	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		internal GridHitInfo(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public bool InRow { get { return RowHandle >= 0; } }
		public bool InRowCell { get { return RowHandle >= 0 && Column != null; } }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class IndicatorObjectInfoArgs
	{
		public string DisplayText { get; set; }
		public bool IsRowIndicator { get; internal set; }
	}

	public class RowIndicatorCustomDrawEventArgs : EventArgs
	{
		internal RowIndicatorCustomDrawEventArgs(Graphics g, Rectangle bounds, int rowHandle)
		{
			Graphics = g; Bounds = bounds; RowHandle = rowHandle;
			Info.IsRowIndicator = true;
		}
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public int RowHandle { get; private set; }
		public IndicatorObjectInfoArgs Info { get; } = new IndicatorObjectInfoArgs();
		public bool Handled { get; set; }
	}
	public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

	public class GridViewAppearances
	{
		public AppearanceObject ColumnFilterButton = new AppearanceObject(), ColumnFilterButtonActive = new AppearanceObject(),
			Empty = new AppearanceObject(), EvenRow = new AppearanceObject(), FilterCloseButton = new AppearanceObject(),
			FilterPanel = new AppearanceObject(), FixedLine = new AppearanceObject(), FocusedCell = new AppearanceObject(),
			FocusedRow = new AppearanceObject(), FooterPanel = new AppearanceObject(), GroupButton = new AppearanceObject(),
			GroupFooter = new AppearanceObject(), GroupPanel = new AppearanceObject(), GroupRow = new AppearanceObject(),
			HeaderPanel = new AppearanceObject(), HideSelectionRow = new AppearanceObject(), HorzLine = new AppearanceObject(),
			OddRow = new AppearanceObject(), Preview = new AppearanceObject(), Row = new AppearanceObject(),
			RowSeparator = new AppearanceObject(), SelectedRow = new AppearanceObject(), TopNewRow = new AppearanceObject(),
			VertLine = new AppearanceObject();
	}

	public class GridOptionsView
	{
		public bool ColumnAutoWidth = true, EnableAppearanceEvenRow, EnableAppearanceOddRow, RowAutoHeight,
			ShowFooter, ShowGroupPanel = true, ShowIndicator = true;
	}

	public class GridOptionsMenu
	{
		/// <summary>
		/// The stub shows no column, footer or group panel menu, whatever these flags say;
		/// DevExpress opens those menus when they are true.
		/// </summary>
		public bool EnableColumnMenu = true, EnableFooterMenu = true, EnableGroupPanelMenu = true;
	}

	public class GridOptionsBehavior
	{
		public bool Editable = true;
	}

	/// <summary>The rows and columns of a GridControl: focus, cell values, editing and drawing events.</summary>
	public class GridView : BaseView
	{
		GridControl grid;
		GridDgv dgv;
		IList list;
		int focused = GridControl.InvalidRowHandle;
		GridColumn focusedColumn;
		int quiet;          // > 0 while the view moves the DataGridView itself
		int dgvEvent;       // > 0 inside a DataGridView event: change the DataGridView itself later
		readonly Dictionary<RepositoryItem, BaseEdit> editors = new Dictionary<RepositoryItem, BaseEdit>();
		BaseEdit editor;    // the editor open over a cell
		int editRow;
		GridColumn editColumn;
		object editOld;

		public GridView() { Columns = new GridColumnCollection(this); }

		public GridColumnCollection Columns { get; private set; }
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public List<GridSummaryItem> GroupSummary { get; } = new List<GridSummaryItem>();
		public int ColumnPanelRowHeight { get; set; } = -1;
		public int FooterPanelHeight { get; set; } = -1;
		public int IndicatorWidth { get; set; } = -1;
		public int HorzScrollStep { get; set; }
		public string GroupPanelText { get; set; } = "";
		public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
		public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		public event CellValueChangedEventHandler CellValueChanged;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
		public event EventHandler DoubleClick;
		public event KeyEventHandler KeyDown;

		public override GridControl GridControl
		{
			get { return grid; }
			set
			{
				if (value == grid || value == null) return;
				grid = value;
				grid.MainView = this;
				dgv = grid.Dgv;
				dgv.View = this;
				Hook();
				Bind();
			}
		}

		// ---- rows and values ----
		public int RowCount { get { return list == null ? 0 : list.Count; } }
		public int FocusedRowHandle
		{
			get { return focused; }
			// A negative handle is ignored here, unlike DevExpress, where negative handles stand
			// for group and special rows and GridControl.InvalidRowHandle takes the focus off
			// every row.
			set { if (value >= 0) FocusRow(value); }
		}
		public GridColumn FocusedColumn
		{
			get { return focusedColumn; }
			set
			{
				if (value == null || value == focusedColumn) return;
				CloseEditor();
				SetFocusedColumn(value);
				SyncDgv();
			}
		}
		public List<GridColumn> VisibleColumns
		{
			get
			{
				List<GridColumn> l = new List<GridColumn>();
				foreach (GridColumn c in Columns) if (c.VisibleIndex >= 0) l.Add(c);
				l.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : Columns.IndexOf(a).CompareTo(Columns.IndexOf(b)));
				return l;
			}
		}
		public DataRow GetDataRow(int rowHandle)
		{
			if (list == null || rowHandle < 0 || rowHandle >= list.Count) return null;
			DataRowView v = list[rowHandle] as DataRowView;
			return v == null ? null : v.Row;
		}
		public DataRow GetFocusedDataRow() { return GetDataRow(focused); }
		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			DataRow r = GetDataRow(rowHandle);
			if (r == null || column == null || !r.Table.Columns.Contains(column.FieldName)) return null;
			return r[column.FieldName];
		}
		public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns[fieldName]); }
		public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(focused, column); }
		public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(focused, Columns[fieldName]); }
		public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName], value); }
		public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(focused, column, value); }
		public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(focused, Columns[fieldName], value); }
		// writes into the data row (a text that does not fit the column type is dropped) and raises CellValueChanged
		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			DataRow r = GetDataRow(rowHandle);
			if (r == null || column == null || !r.Table.Columns.Contains(column.FieldName)) return;
			DataColumn dc = r.Table.Columns[column.FieldName];
			if (value == null || (value is string && ((string)value).Length == 0 && dc.DataType != typeof(string))) value = DBNull.Value;
			try { r[dc] = value; }
			catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is InvalidCastException) { return; }
			RaiseCellValueChanged(rowHandle, column, r[dc]);
		}
		public void DeleteRow(int rowHandle)
		{
			if (list == null || rowHandle < 0 || rowHandle >= list.Count) return;
			if (rowHandle == editRow) HideEditor(false);
			DataRowView v = list[rowHandle] as DataRowView;
			if (v != null) v.Delete(); else list.RemoveAt(rowHandle);
			if (!(list is IBindingList)) CheckFocus();
		}
		public GridHitInfo CalcHitInfo(Point pt)
		{
			if (dgv == null) return new GridHitInfo(GridControl.InvalidRowHandle, null);
			Point p = dgv.PointToClient(grid.PointToScreen(pt));
			DataGridView.HitTestInfo h = dgv.HitTest(p.X, p.Y);
			return new GridHitInfo(h.RowIndex >= 0 ? h.RowIndex : GridControl.InvalidRowHandle, h.ColumnIndex >= 0 ? ColumnOf(h.ColumnIndex) : null);
		}

		// ---- moving the focus ----
		public void MoveFirst() { if (RowCount > 0) FocusRow(0); }
		public void MovePrev() { if (focused > 0) FocusRow(focused - 1); }
		public void MoveNext() { if (focused >= 0 && focused < RowCount - 1) FocusRow(focused + 1); }
		public void MoveLast() { if (RowCount > 0) FocusRow(RowCount - 1); }

		void FocusRow(int h)
		{
			int n = RowCount;
			h = n == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(n - 1, h));
			if (h == focused) { SyncDgv(); return; }
			CloseEditor();
			int prev = focused;
			focused = h;
			SyncDgv();
			if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, h));
		}
		// after rows went away or came
		void CheckFocus()
		{
			if (focused >= RowCount || (focused < 0 && RowCount > 0)) FocusRow(RowCount - 1 < focused ? RowCount - 1 : 0);
		}
		void SetFocusedColumn(GridColumn c)
		{
			GridColumn prev = focusedColumn;
			focusedColumn = c;
			if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(prev, c));
		}
		// puts the DataGridView's current cell on the focused row and column
		internal void SyncDgv()
		{
			if (dgv == null || quiet > 0) return;
			if (Later(SyncDgv)) return;
			if (focused < 0 || focused >= dgv.Rows.Count || dgv.Columns.Count == 0) return;
			int col = focusedColumn != null && focusedColumn.DgvColumn != null && focusedColumn.DgvColumn.DataGridView == dgv ? focusedColumn.DgvColumn.Index
				: dgv.CurrentCell != null ? dgv.CurrentCell.ColumnIndex : 0;
			DataGridViewCell cur = dgv.CurrentCell;
			if (cur != null && cur.RowIndex == focused && cur.ColumnIndex == col) return;
			quiet++;
			try { dgv.CurrentCell = dgv.Rows[focused].Cells[col]; }
			catch (Exception) { }  // the DataGridView may refuse the move; the focus stays with the view
			finally { quiet--; }
		}

		// ---- editing ----
		public void CloseEditor()
		{
			HideEditor(true);
			if (dgv != null && dgv.IsCurrentCellInEditMode && dgvEvent == 0) dgv.EndEdit();
		}
		/// <summary>
		/// This closes the editor after writing its value, unlike DevExpress, where PostEditor
		/// writes the value and leaves the editor open.
		/// </summary>
		public void PostEditor() { CloseEditor(); }
		public void HideEditor() { HideEditor(false); }
		/// <summary>
		/// This always returns true because the stub does no row validation; in DevExpress a failed
		/// validation makes it return false.
		/// </summary>
		public bool UpdateCurrentRow() { CloseEditor(); return true; }
		/// <summary>
		/// This only repaints the DataGridView and the footer and reads nothing again from the
		/// list, while DevExpress's RefreshData reloads the data from its source.
		/// </summary>
		public void RefreshData() { if (dgv != null) dgv.Refresh(); grid.Footer.Invalidate(); }
		bool CanEdit(GridColumn c)
		{
			if (c == null || !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit) return false;
			if (c.ColumnEdit != null && !c.ColumnEdit.Enabled) return false;
			return c.ColumnEdit is RepositoryItemButtonEdit || !(c.OptionsColumn.ReadOnly || (c.ColumnEdit != null && c.ColumnEdit.ReadOnly));
		}
		void ShowEditor(int row, GridColumn c)
		{
			HideEditor(true);
			BaseEdit ed;
			if (!editors.TryGetValue(c.ColumnEdit, out ed))
			{
				ed = c.ColumnEdit.CreateEditor();
				editors[c.ColumnEdit] = ed;
				ed.Visible = false;
				ed.Leave += delegate { if (editor == ed && !ed.PopupOpen) CloseEditor(); };
				ed.KeyDown += delegate (object s, KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); };
				ed.ValueChanged += delegate { if (editor == ed && ed is ComboBoxEdit) CommitEditor(); };
				dgv.Controls.Add(ed);
			}
			ed.gridReadOnly = c.OptionsColumn.ReadOnly;
			ed.ApplyProperties();
			editOld = GetRowCellValue(row, c);
			ed.LoadValue(editOld);
			editor = ed;
			editRow = row;
			editColumn = c;
			ed.Bounds = dgv.GetCellDisplayRectangle(c.DgvColumn.Index, row, false);
			ed.Visible = true;
			ed.BringToFront();
			ed.Focus();
		}
		void CommitEditor()
		{
			object v = editor.EditValue;
			if (Equals(v, editOld) || (v == null && editOld is DBNull)) return;
			editOld = v;
			SetRowCellValue(editRow, editColumn, v);
		}
		void HideEditor(bool commit)
		{
			if (editor == null) return;
			BaseEdit ed = editor;
			if (commit) CommitEditor();
			editor = null;
			editRow = -1;
			bool hadFocus = ed.ContainsFocus;
			ed.Visible = false;
			if (hadFocus) dgv.Focus();
		}
		void RaiseCellValueChanged(int row, GridColumn c, object value)
		{
			if (grid != null) grid.Footer.Invalidate();
			if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(row, c, value));
		}

		internal bool EditorOpen { get { return editor != null; } }
		// Enter commits and goes to KeyDown (the forms turn it into Tab); Tab, Esc and Up/Down leave an open editor
		internal bool ProcessKey(Keys k)
		{
			Keys code = k & Keys.KeyCode;
			if (editor != null && editor.PopupOpen) return false;
			if (code == Keys.Enter && (k & (Keys.Alt | Keys.Control)) == 0)
			{
				CloseEditor();
				if (KeyDown != null) KeyDown(this, new KeyEventArgs(k));
				return true;
			}
			if (editor == null) return false;
			if (code == Keys.Escape) { HideEditor(false); return true; }
			if (code == Keys.Tab || code == Keys.Up || code == Keys.Down)
			{
				CloseEditor();
				dgv.Focus();
				DataGridViewCell cur = dgv.CurrentCell;
				if (cur == null) return true;
				int c = cur.ColumnIndex, r = cur.RowIndex;
				if (code == Keys.Up) r--;
				else if (code == Keys.Down) r++;
				else if ((k & Keys.Shift) != 0 && --c < 0) { c = dgv.Columns.Count - 1; r--; }
				else if ((k & Keys.Shift) == 0 && ++c >= dgv.Columns.Count) { c = 0; r++; }
				if (r >= 0 && r < dgv.Rows.Count) dgv.CurrentCell = dgv[c, r];
				return true;
			}
			return false;
		}

		// ---- building the DataGridView ----
		internal override void OnEndInit() { Rebuild(); }
		internal void ColumnsChanged() { if (!Initializing) Rebuild(); }

		internal void Rebuild()
		{
			if (dgv == null || Initializing || Later(Rebuild)) return;
			HideEditor(true);
			quiet++;
			try
			{
				if (dgv.Columns.Count > 0) dgv.RowCount = 0;  // Mono fails clearing columns under rows
				dgv.Columns.Clear();
				List<GridColumn> shown = VisibleColumns;
				for (int i = 0; i < shown.Count; i++)
				{
					GridColumn c = shown[i];
					c.SetVisibleIndex(i);
					DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn { CellTemplate = new GridCell() };
					dc.DataPropertyName = c.FieldName;
					dc.HeaderText = c.Caption.Length > 0 ? c.Caption : c.FieldName;
					dc.Name = c.Name ?? c.FieldName;
					dc.Tag = c;
					dc.Width = Math.Max(c.Width, 8);
					dc.FillWeight = Math.Max(c.Width, 8);
					// Only FixedStyle.Left pins a column here, by freezing it; FixedStyle.Right
					// leaves the column where it is, unlike DevExpress, which keeps it at the
					// right edge.
					dc.Frozen = c.Fixed == FixedStyle.Left;
					if (!c.OptionsColumn.AllowSize) dc.Resizable = DataGridViewTriState.False;
					if (c.OptionsColumn.FixedWidth) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					dc.SortMode = c.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Programmatic;
					DataView dv = list as DataView;
					if (dv != null && dv.Table.Columns.Contains(c.FieldName)) dc.ValueType = dv.Table.Columns[c.FieldName].DataType;
					c.AppearanceCell.ApplyTo(dc.DefaultCellStyle);
					c.AppearanceHeader.ApplyTo(dc.HeaderCell.Style);
					if (c.ColumnEdit is RepositoryItemMemoEdit) dc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
					c.DgvColumn = dc;
					dgv.Columns.Add(dc);
				}
				ApplyLook();
			}
			finally { quiet--; }
			SetRowCount(true);
			if (focusedColumn == null && shown0() != null) focusedColumn = shown0();
			SyncDgv();
		}
		GridColumn shown0() { return dgv.Columns.Count > 0 ? (GridColumn)dgv.Columns[0].Tag : null; }

		void ApplyLook()
		{
			Appearance.Row.ApplyTo(dgv.RowsDefaultCellStyle);
			if (OptionsView.EnableAppearanceEvenRow) Appearance.EvenRow.ApplyTo(dgv.RowsDefaultCellStyle);
			if (OptionsView.EnableAppearanceOddRow) Appearance.OddRow.ApplyTo(dgv.AlternatingRowsDefaultCellStyle);
			AppearanceObject f = Appearance.FocusedRow;
			if (f.Options.UseBackColor) dgv.DefaultCellStyle.SelectionBackColor = f.BackColor;
			if (f.Options.UseForeColor) dgv.DefaultCellStyle.SelectionForeColor = f.ForeColor;
			if (Appearance.HeaderPanel.Options.UseBackColor) dgv.EnableHeadersVisualStyles = false;
			Appearance.HeaderPanel.ApplyTo(dgv.ColumnHeadersDefaultCellStyle);
			if (Appearance.Empty.Options.UseBackColor) dgv.BackgroundColor = Appearance.Empty.BackColor;
			if (Appearance.VertLine.Options.UseBackColor) dgv.GridColor = Appearance.VertLine.BackColor;
			if (ColumnPanelRowHeight > 0)
			{
				dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				dgv.ColumnHeadersHeight = ColumnPanelRowHeight;
			}
			dgv.RowHeadersVisible = OptionsView.ShowIndicator;
			dgv.RowHeadersWidth = IndicatorWidth > 4 ? IndicatorWidth : 24;
			dgv.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			dgv.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
			// Always and Auto both turn the DataGridView bar on, and that bar appears only when
			// the content overflows, so Always does not keep a scroll bar showing as it does in
			// DevExpress.
			dgv.ScrollBars = (HorzScrollVisibility != ScrollVisibility.Never ? ScrollBars.Horizontal : ScrollBars.None)
				| (VertScrollVisibility != ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.None);
			grid.GroupPanel.Visible = OptionsView.ShowGroupPanel;
			grid.GroupPanel.Text = GroupPanelText;
			AppearanceObject g = Appearance.GroupPanel;
			grid.GroupPanel.BackColor = g.Options.UseBackColor ? g.BackColor : SystemColors.ControlDark;
			grid.GroupPanel.ForeColor = g.Options.UseForeColor ? g.ForeColor : SystemColors.ControlLightLight;
			grid.Footer.Visible = OptionsView.ShowFooter;
			grid.Footer.Height = dgv.Font.Height + 8;
		}

		// binds the DataGridView to the grid's DataSource; the first row takes the focus
		internal void Bind()
		{
			if (dgv == null) return;
			// an edit open in a cell of the old list goes unwritten, not into the new list's row
			HideEditor(false);
			if (dgvEvent == 0) dgv.CancelEdit();
			IBindingList old = list as IBindingList;
			if (old != null) old.ListChanged -= OnListChanged;
			object src = grid.DataSource;
			list = src is DataTable ? ((DataTable)src).DefaultView : src is IListSource ? ((IListSource)src).GetList() : src as IList;
			IBindingList bl = list as IBindingList;
			if (bl != null) bl.ListChanged += OnListChanged;
			focused = GridControl.InvalidRowHandle;
			Rebuild();
			if (RowCount > 0) FocusRow(0);
		}
		// a header click sorts the view by that column, ascending then descending
		void SortBy(GridColumn c)
		{
			DataView dv = list as DataView;
			if (c == null || dv == null || c.OptionsColumn.AllowSort == DefaultBoolean.False || !dv.Table.Columns.Contains(c.FieldName)) return;
			CloseEditor();
			bool asc = c.DgvColumn.HeaderCell.SortGlyphDirection != SortOrder.Ascending;
			// A click replaces the whole sort with this one column, so a Shift-click does not add
			// a second sort column as it does in DevExpress.
			dv.Sort = "[" + c.FieldName + "]" + (asc ? " ASC" : " DESC");
			c.DgvColumn.HeaderCell.SortGlyphDirection = asc ? SortOrder.Ascending : SortOrder.Descending;
		}
		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			bool reset = e.ListChangedType == ListChangedType.Reset;
			// the row under an open editor went away or moved up: the editor goes without writing, and the
			// grid keeps the focus that the editor had for its form
			if (e.ListChangedType == ListChangedType.ItemDeleted && e.NewIndex <= focused)
			{
				HideEditor(false);
				Form form = dgv.FindForm();
				bool hadFocus = form != null && dgv.Contains(form.ActiveControl);
				if (dgvEvent == 0) dgv.CancelEdit();
				if (hadFocus) dgv.Focus();
			}
			if (!Later(delegate { SetRowCount(reset); SyncDgv(); })) SetRowCount(reset);
			CheckFocus();
			SyncDgv();
		}
		// the DataGridView shows as many rows as the list has; values come from CellValueNeeded
		void SetRowCount(bool reset)
		{
			grid.Footer.Invalidate();
			if (dgv.Columns.Count == 0) return;
			int n = RowCount;
			quiet++;
			try
			{
				if (reset) dgv.RowCount = 0;
				if (dgv.RowCount != n) dgv.RowCount = n;
			}
			finally { quiet--; }
			dgv.Invalidate();
		}

		// inside a DataGridView event the change waits until the event is over (a message box shown from
		// the event does not end it)
		MethodInvoker waiting;
		bool Later(MethodInvoker m)
		{
			if (dgvEvent == 0 || !dgv.IsHandleCreated) return false;
			waiting += m;
			return true;
		}
		void EndDgvEvent()
		{
			if (--dgvEvent > 0 || waiting == null) return;
			if (dgv.IsHandleCreated) dgv.BeginInvoke(waiting);
			waiting = null;
		}

		GridColumn ColumnOf(int dgvIndex) { return dgvIndex >= 0 && dgvIndex < dgv.Columns.Count ? (GridColumn)dgv.Columns[dgvIndex].Tag : null; }

		void Hook()
		{
			dgv.CurrentCellChanged += delegate
			{
				DataGridViewCell cur = dgv.CurrentCell;
				if (quiet > 0 || cur == null) return;
				dgvEvent++;
				try
				{
					// a move the DataGridView makes by itself (not the user's) gives way to the view's focus
					if (dgv.Own > 0 || !dgv.ContainsFocus) { SyncDgv(); return; }
					if (editor != null && (cur.RowIndex != editRow || ColumnOf(cur.ColumnIndex) != editColumn)) HideEditor(true);
					if (cur.RowIndex != focused) FocusRow(cur.RowIndex);
					GridColumn c = ColumnOf(cur.ColumnIndex);
					if (c != focusedColumn && cur.RowIndex == focused) SetFocusedColumn(c);
				}
				finally { EndDgvEvent(); }
			};
			dgv.CellBeginEdit += delegate (object s, DataGridViewCellCancelEventArgs e)
			{
				GridColumn c = ColumnOf(e.ColumnIndex);
				if (e.RowIndex != focused || !CanEdit(c)) { e.Cancel = true; return; }
				if (c.ColumnEdit is RepositoryItemButtonEdit)
				{
					e.Cancel = true;
					int row = e.RowIndex;
					if (dgv.IsHandleCreated) dgv.BeginInvoke(new MethodInvoker(delegate { if (focused == row && focusedColumn == c && editor == null) ShowEditor(row, c); }));
				}
			};
			dgv.CellValueNeeded += delegate (object s, DataGridViewCellValueEventArgs e)
			{
				object v = GetRowCellValue(e.RowIndex, ColumnOf(e.ColumnIndex));
				e.Value = v is DBNull ? null : v;
			};
			// an edit typed into a cell; Mono's DataGridView pushes unchanged values too
			dgv.CellValuePushed += delegate (object s, DataGridViewCellValueEventArgs e)
			{
				GridColumn c = ColumnOf(e.ColumnIndex);
				object old = GetRowCellValue(e.RowIndex, c), v = e.Value;
				if (Equals(v, old) || (v == null || "".Equals(v)) && (old is DBNull || "".Equals(old))) return;
				if (v != null && old != null && !(old is DBNull) && v.ToString() == old.ToString()) return;
				dgvEvent++;
				try { SetRowCellValue(e.RowIndex, c, v); }
				finally { EndDgvEvent(); }
			};
			dgv.ColumnHeaderMouseClick += delegate (object s, DataGridViewCellMouseEventArgs e) { SortBy(ColumnOf(e.ColumnIndex)); };
			dgv.DataError += delegate (object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
			dgv.KeyDown += delegate (object s, KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); };
			dgv.DoubleClick += delegate (object s, EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); };
			dgv.Scroll += delegate { HideEditor(true); grid.Footer.Invalidate(); };
			dgv.ColumnWidthChanged += delegate { HideEditor(true); grid.Footer.Invalidate(); };
			dgv.Resize += delegate { HideEditor(true); grid.Footer.Invalidate(); };
			dgv.CellPainting += OnCellPainting;
			grid.Footer.Paint += OnFooterPaint;
		}

		void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0) return;
			if (e.ColumnIndex < 0)
			{
				// row indicator: the handlers put the row number into Info.DisplayText
				if (CustomDrawRowIndicator == null) return;
				RowIndicatorCustomDrawEventArgs a = new RowIndicatorCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex);
				CustomDrawRowIndicator(this, a);
				e.Handled = true;
				if (a.Handled) return;
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
				if (!string.IsNullOrEmpty(a.Info.DisplayText))
					TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, dgv.Font, e.CellBounds, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				return;
			}
			GridColumn c = ColumnOf(e.ColumnIndex);
			bool button = c != null && c.ColumnEdit is RepositoryItemButtonEdit && !(c.ColumnEdit is RepositoryItemComboBox);
			if (CustomDrawCell == null && !button) return;
			e.Handled = true;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground | DataGridViewPaintParts.Border);
			if (CustomDrawCell != null)
			{
				RowCellCustomDrawEventArgs a = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex, c, e.Value, Convert.ToString(e.FormattedValue));
				CustomDrawCell(this, a);
				if (a.Handled) return;
			}
			e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.Focus);
			if (button)
			{
				Rectangle b = new Rectangle(e.CellBounds.Right - 19, e.CellBounds.Y + 1, 18, e.CellBounds.Height - 3);
				ControlPaint.DrawButton(e.Graphics, b, ButtonState.Normal);
				TextRenderer.DrawText(e.Graphics, "...", dgv.Font, b, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		// the footer shows each column's summary (count or sum over the rows) under the column
		void OnFooterPaint(object sender, PaintEventArgs e)
		{
			AppearanceObject a = Appearance.FooterPanel;
			e.Graphics.Clear(a.Options.UseBackColor ? a.BackColor : SystemColors.Control);
			Font font = a.Options.UseFont && a.Font != null ? a.Font : dgv.Font;
			Color fore = a.Options.UseForeColor ? a.ForeColor : SystemColors.ControlText;
			foreach (DataGridViewColumn dc in dgv.Columns)
			{
				GridColumn c = (GridColumn)dc.Tag;
				// Only Count and Sum are drawn; Min, Max, Average and the other summary types
				// leave the footer cell empty in this stub, unlike DevExpress, which computes
				// them.
				if (c.SummaryItem.SummaryType != SummaryItemType.Count && c.SummaryItem.SummaryType != SummaryItemType.Sum) continue;
				Rectangle r = dgv.GetColumnDisplayRectangle(dc.Index, false);
				if (r.Width <= 0) continue;
				object value;
				if (c.SummaryItem.SummaryType == SummaryItemType.Count) value = RowCount;
				else
				{
					decimal sum = 0, d;
					for (int i = 0; i < RowCount; i++)
					{
						object v = GetRowCellValue(i, c);
						if (v != null && decimal.TryParse(v.ToString(), out d)) sum += d;
					}
					value = sum;
				}
				string fmt = c.SummaryItem.DisplayFormat.Length > 0 ? c.SummaryItem.DisplayFormat : "{0}";
				TextRenderer.DrawText(e.Graphics, string.Format(fmt, value), font, new Rectangle(r.X + dgv.Left, 0, r.Width - 2, grid.Footer.Height), fore,
					TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}
	}
}
