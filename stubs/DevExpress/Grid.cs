// Stand-in for the DevExpress WinForms controls the forms use: GridControl with GridView, its columns,
// sort/group info, summaries and format conditions. GridControl hosts a WinForms DataGridView that the
// GridView binds and drives. Written from the callers in ComNORDADOR.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridView does the work. When its GridControl is not initializing and it is the MainView, any
    /// change to a column, an option or the data source rebuilds the inner DataGridView's columns
    /// from the GridColumns and rebinds the data. The view turns the DataGridView's mouse, edit and
    /// data events into its own events. It draws summaries, format-condition colours, check boxes
    /// and button cells itself in the formatting and painting events. Format conditions in this
    /// stub know only Equal and NotEqual, unlike DevExpress, which also offers comparisons such as
    /// Greater, Less and Between, and expressions.
    /// </summary>
    public enum FormatConditionEnum { None, Equal, NotEqual }
    public enum ColumnFilterMode { Value, DisplayText }

    public abstract class GridSummaryItem
    {
        internal readonly SummaryItemType Type;
        internal readonly string FieldName, DisplayFormat;

        protected GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat)
        {
            Type = type; FieldName = fieldName; DisplayFormat = string.IsNullOrEmpty(displayFormat) ? "{0}" : displayFormat;
        }

        /// <summary>Footer text computed over the given rows.</summary>
        internal string GetText(IList rows)
        {
            object result = null;
            // This stub computes only Count, Sum, Min, Max and Average, and it counts only values
            // that parse as decimal numbers. A Custom summary gives empty text here, while
            // DevExpress raises the view's CustomSummaryCalculate event for it. Dates are skipped
            // here, while DevExpress finds their minimum and maximum.
            if (Type == SummaryItemType.Count) result = rows == null ? 0 : rows.Count;
            else if (rows != null && Type != SummaryItemType.Custom && Type != SummaryItemType.None)
            {
                decimal sum = 0, min = 0, max = 0;
                int n = 0;
                foreach (var row in rows)
                {
                    var v = ListData.Field(row, FieldName);
                    decimal d;
                    if (v == null || v is DBNull || !decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) continue;
                    sum += d; min = n == 0 ? d : Math.Min(min, d); max = n == 0 ? d : Math.Max(max, d); n++;
                }
                result = Type == SummaryItemType.Sum ? sum : n == 0 ? (object)null : Type == SummaryItemType.Min ? min : Type == SummaryItemType.Max ? max : sum / n;
            }
            try { return string.Format(DisplayFormat, result); } catch (FormatException) { return Convert.ToString(result); }
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    /// <summary>Kept for completeness; the stand-in grid has no group rows to show it in.</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// The showInColumn argument is ignored in this stub, while DevExpress shows the group
        /// summary under that column in group footers.
        /// </summary>
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    /// <summary>Colours the cells of rows whose value in Column meets the condition (the whole row with ApplyToRow).</summary>
    public class StyleFormatCondition
    {
        internal readonly FormatConditionEnum Condition;
        internal readonly GridColumn Column;
        internal readonly object Value1;

        /// <summary>
        /// The tag argument is dropped in this stub, while DevExpress keeps it in the condition's
        /// Tag property.
        /// </summary>
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1)
        {
            Condition = condition; Column = column; Value1 = val1; Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public bool ApplyToRow { get; set; }

        internal bool Matches(object value)
        {
            return Condition == FormatConditionEnum.Equal ? ListData.Same(value, Value1)
                : Condition == FormatConditionEnum.NotEqual && !ListData.Same(value, Value1);
        }
    }

    /// <summary>Data grid: a DataGridView (plus a summary footer) whose rows and columns its MainView controls.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new GridDataView();
        internal readonly GridFooter Footer = new GridFooter();
        object _source;
        BaseView _main;
        int _init;

        public GridControl()
        {
            RepositoryItems = new List<RepositoryItem>();
            ViewCollection = new List<BaseView>();
            Controls.Add(Grid);
            Controls.Add(Footer);
        }

        public object DataSource { get { return _source; } set { _source = value; if (_main != null) _main.LayoutChanged(); } }
        public object MenuManager { get; set; }
        public List<RepositoryItem> RepositoryItems { get; private set; }
        public List<BaseView> ViewCollection { get; private set; }
        public List<BaseView> Views { get { return ViewCollection; } }
        internal bool Initializing { get { return _init > 0; } }

        public BaseView MainView
        {
            get { return _main; }
            set
            {
                _main = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.GridControl = this;
                value.LayoutChanged();
            }
        }

        public new bool Focus() { return Grid.Focus(); }

        public void BeginInit() { _init++; }
        public void EndInit() { if (_init > 0) _init--; if (_main != null) _main.LayoutChanged(); }
    }

    class GridDataView : DataGridView
    {
        public GridDataView()
        {
            DoubleBuffered = true;
            Dock = DockStyle.Fill;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            RowHeadersWidth = 24;
            BackgroundColor = SystemColors.Window;
            RowTemplate.Height = 22;
            HorizontalScrollBar.ValueChanged += (s, e) => Invalidate();
        }

        // Enter only posts the cell being edited; the focused row stays where it is.
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) != Keys.Enter) return base.ProcessDialogKey(keyData);
            if (IsCurrentCellInEditMode) EndEdit();
            return true;
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return base.ProcessDataGridViewKey(e);
            if (IsCurrentCellInEditMode) EndEdit();
            return true;
        }

        // Mono's DataGridView scrolls by whole columns and its scroll bar ends before the last columns (a fixed-right
        // one among them) come into view: with the bar at its end, the columns are drawn from where the last ones fit.
        static readonly FieldInfo FirstColumn = typeof(DataGridView).GetField("first_col_index", BindingFlags.NonPublic | BindingFlags.Instance);

        protected override void OnPaint(PaintEventArgs e)
        {
            var bar = HorizontalScrollBar;
            if (FirstColumn != null && bar.Visible && bar.Value > bar.Maximum - bar.LargeChange && Columns.Count > 0)
            {
                int first = Columns.Count - 1, room = ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) - Columns[first].Width;
                while (first > 0 && room >= Columns[first - 1].Width) room -= Columns[--first].Width;
                FirstColumn.SetValue(this, first);
            }
            base.OnPaint(e);
        }
    }

    class GridFooter : Panel
    {
        internal GridView View;
        public GridFooter() { Dock = DockStyle.Bottom; Height = 22; Visible = false; DoubleBuffered = true; }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); if (View != null) View.DrawFooter(e.Graphics, ClientRectangle); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        /// <summary>
        /// AllowFocus has no effect in this stub, while in DevExpress false keeps focus out of the
        /// column's cells.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumn
    {
        internal GridView View;
        string _caption = "", _field = "";
        bool _visible;
        int _visibleIndex = -1, _width = 75;
        RepositoryItem _edit;
        FixedStyle _fixed;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            Summary = new List<GridSummaryItem>();
        }

        public string Name { get; set; }
        public string Caption { get { return _caption; } set { _caption = value ?? ""; Changed(); } }
        public string FieldName { get { return _field; } set { _field = value ?? ""; Changed(); } }
        /// <summary>
        /// Setting Visible to true leaves VisibleIndex at -1 here, so the column is ordered before
        /// the other indexed columns in its band. DevExpress gives a newly shown column the next
        /// index at the end.
        /// </summary>
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value; _visible = value >= 0; Changed(); } }
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        public RepositoryItem ColumnEdit
        {
            get { return _edit; }
            set
            {
                _edit = value;
                // A later change of the editor (e.g. a new lookup DataSource) repaints the cells.
                if (value != null) value.Changed += (s, e) => { if (View != null && View.GridControl != null && value == _edit) View.GridControl.Grid.Invalidate(); };
                Changed();
            }
        }
        public FixedStyle Fixed { get { return _fixed; } set { _fixed = value; Changed(); } }
        public ColumnFilterMode FilterMode { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public List<GridSummaryItem> Summary { get; private set; }

        void Changed() { if (View != null) View.LayoutChanged(); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView _view;
        internal GridColumnCollection(GridView view) { _view = view; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { item.View = _view; base.InsertItem(index, item); _view.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); _view.LayoutChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        internal readonly GridColumn Column;
        internal readonly ColumnSortOrder SortOrder;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl _grid;
        int _init;

        public string Name { get; set; }
        public GridControl GridControl
        {
            get { return _grid; }
            set { if (_grid == value) return; _grid = value; if (value != null) Attach(value); LayoutChanged(); }
        }

        internal bool Initializing { get { return _init > 0 || _grid == null || _grid.Initializing; } }
        internal void LayoutChanged() { if (!Initializing && _grid.MainView == this) Bind(); }
        internal abstract void Attach(GridControl grid);
        internal abstract void Bind();

        public void BeginInit() { _init++; }
        public void EndInit() { if (_init > 0) _init--; LayoutChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridState { Normal, Editing, ColumnDown }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class IndicatorInfo
    {
        public string DisplayText { get; set; }
        public bool IsRowIndicator { get; internal set; }
    }

    /// <summary>Lets a handler set the text drawn in a data row's indicator (row header) cell.</summary>
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; Info = new IndicatorInfo { IsRowIndicator = true }; }
        public int RowHandle { get; private set; }
        public IndicatorInfo Info { get; private set; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowFooter { get; set; }
        /// <summary>
        /// ShowGroupPanel and AutoExpandAllGroups are only stored in this stub, which draws no
        /// group panel and no group rows, unlike DevExpress.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
    }

    /// <summary>Shows the grid's DataSource (DataTable, DataView or list) through its visible columns, sorted by
    /// SortInfo (group columns first and leftmost). Row handles are the row positions as displayed.</summary>
    public class GridView : BaseView
    {
        const int InvalidRowHandle = int.MinValue;
        IList _list;
        DataTable _ownTable;
        DataView _ownView;
        GridState _state;
        int _lastCount = -1, _indicatorWidth = -1;
        bool _userEdit;
        Point? _changedCell;
        int? _pinnedRow;
        object _oldValue;
        int _editColumn = -1;
        DataRowState _oldState;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            GroupSummary = new List<GridSummaryItem>();
            SortInfo = new List<GridColumnSortInfo>();
            FormatConditions = new List<StyleFormatCondition>();
            OptionsView = new GridOptionsView();
            OptionsBehavior = new GridOptionsBehavior();
        }

        public GridColumnCollection Columns { get; private set; }
        public List<GridSummaryItem> GroupSummary { get; private set; }
        public List<GridColumnSortInfo> SortInfo { get; private set; }
        public List<StyleFormatCondition> FormatConditions { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        /// <summary>How many leading SortInfo columns group the rows; they are sorted on first.</summary>
        public int GroupCount { get; set; }
        public GridColumn PressedColumn { get; private set; }

        public event EventHandler Click, DoubleClick, RowCountChanged;
        public event RowClickEventHandler RowClick;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        DataGridView Grid { get { return GridControl.Grid; } }

        public int IndicatorWidth
        {
            get { return _indicatorWidth; }
            // Widths below 24 are raised to 24 here, while DevExpress uses the given indicator
            // width.
            set { _indicatorWidth = value; if (GridControl != null) Grid.RowHeadersWidth = Math.Max(value, 24); }
        }

        public GridState State { get { return GridControl != null && Grid.IsCurrentCellInEditMode ? GridState.Editing : _state; } }
        public int RowCount { get { return _list == null ? 0 : _list.Count; } }

        public int FocusedRowHandle
        {
            get
            {
                if (RowCount == 0) return InvalidRowHandle;
                int r = _pinnedRow ?? Grid.CurrentCellAddress.Y;
                return r >= 0 && r < RowCount ? r : 0;
            }
            set
            {
                if (value < 0 || value >= RowCount || Grid.Columns.Count == 0) return;
                // The focused column stays, so that the grid doesn't scroll away from it.
                if (Grid.CurrentCellAddress.X >= 0) { Grid.CurrentCell = Grid.Rows[value].Cells[Grid.CurrentCellAddress.X]; return; }
                foreach (DataGridViewColumn c in Grid.Columns)
                    if (c.Visible) { Grid.CurrentCell = Grid.Rows[value].Cells[c.Index]; return; }
            }
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }

        public object GetFocusedRowCellValue(string fieldName)
        {
            foreach (var c in Columns) if (c.FieldName == fieldName) return GetFocusedRowCellValue(c);
            return ListData.Field(RowItem(FocusedRowHandle), fieldName);
        }

        /// <summary>Writes the value into the focused row's data and raises CellValueChanged.</summary>
        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            int h = FocusedRowHandle;
            var item = RowItem(h);
            if (item == null || column == null) return;
            var drv = item as DataRowView;
            if (drv != null) { if (drv.Row.Table.Columns.Contains(column.FieldName)) drv.Row[column.FieldName] = value ?? DBNull.Value; }
            else
            {
                var p = TypeDescriptor.GetProperties(item).Find(column.FieldName, true);
                if (p != null) p.SetValue(item, value);
            }
            if (h < Grid.Rows.Count) Grid.InvalidateRow(h);
            RaiseCellValueChanged(h, column);
        }

        /// <summary>Removes the focused row from the data source (a DataView row is marked deleted).</summary>
        public void DeleteSelectedRows()
        {
            int h = FocusedRowHandle;
            // Only the focused row is removed, while DevExpress deletes every selected row when
            // multiple selection is on.
            if (h >= 0 && h < RowCount) _list.RemoveAt(h);
        }

        /// <summary>Posts the focused row's pending edit to its data row.</summary>
        public void UpdateCurrentRow()
        {
            Grid.EndEdit();
            var eo = RowItem(FocusedRowHandle) as IEditableObject;
            if (eo != null) eo.EndEdit();
        }

        /// <summary>Drops the focused row's pending edit, restoring the value it had before editing.</summary>
        public void CancelUpdateCurrentRow()
        {
            int h = FocusedRowHandle;
            Grid.CancelEdit();
            var item = RowItem(h);
            var eo = item as IEditableObject;
            if (eo != null) eo.CancelEdit();
            var drv = item as DataRowView;
            var col = ColumnAt(_editColumn);
            if (drv != null && col != null && drv.Row.Table.Columns.Contains(col.FieldName) && !ListData.Same(drv.Row[col.FieldName], _oldValue ?? DBNull.Value))
            {
                if (_oldState == DataRowState.Unchanged) drv.Row.RejectChanges();
                else drv.Row[col.FieldName] = _oldValue ?? DBNull.Value;
            }
            if (h >= 0 && h < Grid.Rows.Count) Grid.InvalidateRow(h);
        }

        /// <summary>No master-detail views in this stand-in; nothing to expand.</summary>
        public void ExpandMasterRow(int rowHandle) { }
        /// <summary>No master-detail views in this stand-in; nothing to collapse.</summary>
        public void CollapseAllDetails() { }

        object RowItem(int h) { return _list != null && h >= 0 && h < _list.Count ? _list[h] : null; }

        object GetRowCellValue(int h, GridColumn column) { return column == null ? null : ListData.Field(RowItem(h), column.FieldName); }

        void RaiseCellValueChanged(int h, GridColumn column)
        {
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(h, column, GetRowCellValue(h, column)));
        }

        bool HasField(string field)
        {
            if (string.IsNullOrEmpty(field)) return false;
            var dv = _list as DataView;
            if (dv != null) return dv.Table.Columns.Contains(field);
            var typed = _list as ITypedList;
            return typed != null ? typed.GetItemProperties(null).Find(field, true) != null : _list != null && _list.Count > 0 && ListData.Field(_list[0], field) != null;
        }

        bool Editable(GridColumn c) { return OptionsBehavior.Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly; }

        /// <summary>Plain RepositoryItemButtonEdit columns show clickable buttons in their cells.</summary>
        static bool IsButtons(RepositoryItem r) { return r != null && r.GetType() == typeof(RepositoryItemButtonEdit); }
        static bool IsLookup(RepositoryItem r) { return r is RepositoryItemLookUpEdit || r is RepositoryItemImageComboBox; }
        /// <summary>Cells whose value is shown and edited as text.</summary>
        static bool TextLike(RepositoryItem r) { return !(r is RepositoryItemCheckEdit) && !IsButtons(r) && !IsLookup(r); }

        GridColumn ColumnAt(int index) { return index >= 0 && index < Grid.Columns.Count ? Grid.Columns[index].Tag as GridColumn : null; }

        /// <summary>Fixed-left columns, then group columns, then the rest by VisibleIndex, then fixed-right ones.</summary>
        List<GridColumn> DisplayedColumns()
        {
            var groups = new List<GridColumn>();
            for (int i = 0; i < SortInfo.Count && i < GroupCount; i++) groups.Add(SortInfo[i].Column);
            var shown = new List<GridColumn>();
            // Group columns are shown even when not Visible, and they are placed leftmost.
            // DevExpress by default hides grouped columns from the data area and shows their
            // values as group rows instead.
            foreach (var c in Columns) if (c.Visible || groups.Contains(c)) shown.Add(c);
            Func<GridColumn, int> band = c => c.Fixed == FixedStyle.Left ? 0 : groups.Contains(c) ? 1 : c.Fixed == FixedStyle.Right ? 3 : 2;
            var order = new List<GridColumn>(shown);
            shown.Sort((a, b) =>
            {
                int d = band(a).CompareTo(band(b));
                if (d == 0) d = band(a) == 1 ? groups.IndexOf(a).CompareTo(groups.IndexOf(b)) : a.VisibleIndex.CompareTo(b.VisibleIndex);
                return d != 0 ? d : order.IndexOf(a).CompareTo(order.IndexOf(b));
            });
            return shown;
        }

        internal override void Attach(GridControl grid)
        {
            var g = grid.Grid;
            grid.Footer.View = this;
            g.CellFormatting += OnCellFormatting;
            g.CellPainting += OnCellPainting;
            g.CellMouseClick += OnCellMouseClick;
            // Mono's DataGridView raises no CellMouseDown for a header, so the press is found by hit test.
            g.MouseDown += (s, e) => { var h = g.HitTest(e.X, e.Y); if (h.Type == DataGridViewHitTestType.ColumnHeader && h.ColumnIndex >= 0) { PressedColumn = ColumnAt(h.ColumnIndex); _state = GridState.ColumnDown; } };
            g.MouseUp += (s, e) => { PressedColumn = null; _state = GridState.Normal; };
            g.Click += (s, e) => { if (Click != null) Click(this, e); };
            g.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
            g.CellBeginEdit += (s, e) =>
            {
                var c = ColumnAt(e.ColumnIndex);
                // In this stub only text-like columns open an editor, so lookup and image-combo
                // cells cannot be edited in the grid, while DevExpress opens their drop-down
                // editors in the cell.
                e.Cancel = c == null || !Editable(c) || !TextLike(c.ColumnEdit) || !HasField(c.FieldName);
                if (e.Cancel) return;
                var drv = RowItem(e.RowIndex) as DataRowView;
                _oldValue = GetRowCellValue(e.RowIndex, c);
                _oldState = drv == null ? DataRowState.Unchanged : drv.Row.RowState;
                _editColumn = e.ColumnIndex;
                _userEdit = true;
            };
            // The edited value reaches the data in CellValueChanged. The view's CellValueChanged is raised right after
            // the grid has finished ending the edit (its handlers may reload or accept the data); while it runs, the
            // edited row counts as the focused row.
            g.CellValueChanged += (s, e) => { if (_userEdit && e.RowIndex >= 0) _changedCell = new Point(e.ColumnIndex, e.RowIndex); };
            g.CellEndEdit += (s, e) =>
            {
                _userEdit = false;
                var cell = _changedCell;
                _changedCell = null;
                if (cell == null) return;
                g.BeginInvoke((MethodInvoker)delegate
                {
                    _pinnedRow = cell.Value.Y;
                    try { RaiseCellValueChanged(cell.Value.Y, ColumnAt(cell.Value.X)); } finally { _pinnedRow = null; }
                });
            };
            g.DataError += (s, e) => { e.ThrowException = false; };
            g.DataBindingComplete += (s, e) => DataChanged();
            g.RowsAdded += (s, e) => DataChanged();
            g.RowsRemoved += (s, e) => DataChanged();
            g.Scroll += (s, e) => grid.Footer.Invalidate();
            g.ColumnWidthChanged += (s, e) => grid.Footer.Invalidate();
            g.Resize += (s, e) => grid.Footer.Invalidate();
        }

        void DataChanged()
        {
            if (GridControl == null) return;
            GridControl.Footer.Invalidate();
            if (RowCount != _lastCount)
            {
                _lastCount = RowCount;
                if (RowCountChanged != null) RowCountChanged(this, EventArgs.Empty);
            }
        }

        void OnListChanged(object sender, ListChangedEventArgs e) { DataChanged(); }

        /// <summary>Binds the data source and rebuilds the DataGridView columns from the visible GridColumns.</summary>
        internal override void Bind()
        {
            var g = Grid;
            object src = GridControl.DataSource;
            var table = src as DataTable;
            if (table != null && table != _ownTable) { _ownTable = table; _ownView = new DataView(table); }
            IList list = table != null ? _ownView : src is IListSource ? ((IListSource)src).GetList() : src as IList;
            if (list != _list)
            {
                var old = _list as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                _list = list;
                var nw = _list as IBindingList;
                if (nw != null) nw.ListChanged += OnListChanged;
            }

            // Sorting reaches the data only when the bound list is a DataView; other lists keep
            // their own order in this stub, while DevExpress sorts any source.
            var dv = _list as DataView;
            if (dv != null)
            {
                var parts = new List<string>();
                foreach (var s in SortInfo)
                    if (s.Column != null && s.SortOrder != ColumnSortOrder.None && dv.Table.Columns.Contains(s.Column.FieldName))
                        parts.Add("[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC"));
                if (parts.Count > 0) dv.Sort = string.Join(",", parts.ToArray());
            }

            g.DataSource = null;
            g.Columns.Clear();
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (_indicatorWidth > 0) g.RowHeadersWidth = Math.Max(_indicatorWidth, 24);
            foreach (var c in DisplayedColumns())
            {
                var r = c.ColumnEdit;
                bool bound = HasField(c.FieldName);
                var col = new DataGridViewTextBoxColumn
                {
                    Name = c.Name ?? c.FieldName,
                    HeaderText = c.Caption,
                    Tag = c,
                    DataPropertyName = bound ? c.FieldName : "",
                    SortMode = bound && c.OptionsColumn.AllowSort != DefaultBoolean.False ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable,
                    Width = Math.Max(c.Width, 5),
                    FillWeight = Math.Max(c.Width, 1),
                };
                var te = r as RepositoryItemTextEdit;
                string fmt = !string.IsNullOrEmpty(c.DisplayFormat.FormatString) ? c.DisplayFormat.FormatString : te != null ? te.DisplayFormat.FormatString : "";
                if (!string.IsNullOrEmpty(fmt)) col.DefaultCellStyle.Format = fmt;
                if (c.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default) col.DefaultCellStyle.Alignment = c.AppearanceCell.TextOptions.ToGridAlignment();
                if (c.AppearanceHeader.TextOptions.HAlignment != HorzAlignment.Default) col.HeaderCell.Style.Alignment = c.AppearanceHeader.TextOptions.ToGridAlignment();
                if (!c.AppearanceCell.BackColor.IsEmpty) col.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                if (!c.AppearanceCell.ForeColor.IsEmpty) col.DefaultCellStyle.ForeColor = c.AppearanceCell.ForeColor;
                g.Columns.Add(col);
                // Only fixed-left columns are frozen. Fixed-right ones are placed last and scroll
                // with the rest, while DevExpress keeps them pinned at the right edge.
                if (c.Fixed == FixedStyle.Left) try { col.Frozen = true; } catch (InvalidOperationException) { }
            }
            g.DataSource = _list;
            GridControl.Footer.Visible = OptionsView.ShowFooter;
            DataChanged();
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var c = ColumnAt(e.ColumnIndex);
            if (c == null) return;
            var r = c.ColumnEdit;
            if (r is RepositoryItemLookUpEdit) { e.Value = ((RepositoryItemLookUpEdit)r).GetDisplayText(e.Value); e.FormattingApplied = true; }
            else if (r is RepositoryItemImageComboBox) { e.Value = ((RepositoryItemImageComboBox)r).GetDisplayText(e.Value); e.FormattingApplied = true; }
            else if (r is RepositoryItemCheckEdit || (IsButtons(r) && ShareCell(c, (RepositoryItemButtonEdit)r))) { e.Value = ""; e.FormattingApplied = true; }
            if (FormatConditions.Count == 0) return;
            var item = RowItem(e.RowIndex);
            foreach (var f in FormatConditions)
            {
                if ((!f.ApplyToRow && f.Column != c) || !f.Matches(GetRowCellValue(e.RowIndex, f.Column))) continue;
                // Only the condition appearance's BackColor and ForeColor are applied here, while
                // DevExpress also applies its font and other appearance settings.
                if (!f.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = f.Appearance.BackColor;
                if (!f.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = f.Appearance.ForeColor;
            }
        }

        /// <summary>Rectangles of the visible buttons of a button-edit cell: they share the cell when there is no
        /// text part, otherwise they sit at its right end.</summary>
        List<KeyValuePair<EditorButton, Rectangle>> ButtonRects(GridColumn c, RepositoryItemButtonEdit r, Rectangle cell)
        {
            var list = new List<KeyValuePair<EditorButton, Rectangle>>();
            var shown = new List<EditorButton>();
            foreach (var b in r.Buttons) if (b.Visible) shown.Add(b);
            if (shown.Count == 0) return list;
            var area = Rectangle.Inflate(cell, -1, -1);
            bool share = ShareCell(c, r);
            int x = area.Right;
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                int w = share ? area.Width * (i + 1) / shown.Count - area.Width * i / shown.Count : shown[i].Width > 0 ? shown[i].Width : 20;
                x -= w;
                list.Insert(0, new KeyValuePair<EditorButton, Rectangle>(shown[i], new Rectangle(x, area.Y, w, area.Height)));
            }
            return list;
        }

        bool ShareCell(GridColumn c, RepositoryItemButtonEdit r) { return r.TextEditStyle == TextEditStyles.HideTextEditor || !HasField(c.FieldName); }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0)
            {
                // This stub raises the event only for data rows, and a handler can set only the
                // text. DevExpress also raises it for the header's indicator cell and passes
                // Graphics, bounds and a Handled flag for full custom drawing.
                var a = new RowIndicatorCustomDrawEventArgs(e.RowIndex);
                if (CustomDrawRowIndicator != null) CustomDrawRowIndicator(this, a);
                if (string.IsNullOrEmpty(a.Info.DisplayText)) return;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, e.CellStyle.Font, e.CellBounds, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Handled = true;
                return;
            }
            var c = ColumnAt(e.ColumnIndex);
            var r = c == null ? null : c.ColumnEdit;
            var chk = r as RepositoryItemCheckEdit;
            var btn = r as RepositoryItemButtonEdit;
            if (chk == null && !IsButtons(r)) return;
            var parts = DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground;
            e.Paint(e.ClipBounds, chk == null && !ShareCell(c, btn) ? parts | DataGridViewPaintParts.ContentForeground : parts);
            if (chk != null)
            {
                bool on = ListData.Same(GetRowCellValue(e.RowIndex, c), chk.ValueChecked);
                var box = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, (on ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
            }
            else
            {
                foreach (var p in ButtonRects(c, btn, e.CellBounds))
                    DevExpress.XtraEditors.Draw.Button(e.Graphics, p.Value, p.Key.Face, p.Key.Image, e.CellStyle.Font, p.Key.Enabled, false);
            }
            e.Handled = true;
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= RowCount) return;
            var c = ColumnAt(e.ColumnIndex);
            var r = c == null ? null : c.ColumnEdit;
            if (c != null && r is RepositoryItemCheckEdit && Editable(c))
            {
                var chk = (RepositoryItemCheckEdit)r;
                FocusedRowHandle = e.RowIndex;
                bool on = ListData.Same(GetRowCellValue(e.RowIndex, c), chk.ValueChecked);
                SetFocusedRowCellValue(c, on ? chk.ValueUnchecked : chk.ValueChecked);
                return;
            }
            var btn = r as RepositoryItemButtonEdit;
            if (IsButtons(r))
            {
                var cell = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                var pt = new Point(cell.X + e.X, cell.Y + e.Y);
                foreach (var p in ButtonRects(c, btn, cell))
                    if (p.Value.Contains(pt) && p.Key.Enabled)
                    {
                        FocusedRowHandle = e.RowIndex;
                        // Raised once the grid is done with this click: a handler may remove the row it was on.
                        Grid.BeginInvoke((MethodInvoker)delegate { btn.RaiseButtonClick(this, new ButtonPressedEventArgs(p.Key)); });
                        return;
                    }
                return;
            }
            if (c != null && Editable(c) && TextLike(r) && HasField(c.FieldName)) { Grid.BeginEdit(true); return; }
            if (RowClick != null) RowClick(this, new RowClickEventArgs(e, e.RowIndex));
        }

        /// <summary>Draws each column's summary texts under the column in the footer strip.</summary>
        internal void DrawFooter(Graphics g, Rectangle bounds)
        {
            var grid = Grid;
            g.DrawLine(SystemPens.ControlDark, 0, 0, bounds.Width, 0);
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                var c = ColumnAt(i);
                if (c == null || c.Summary.Count == 0) continue;
                var rect = grid.GetColumnDisplayRectangle(i, false);
                if (rect.Width <= 0) continue;
                var texts = new List<string>();
                foreach (var s in c.Summary) texts.Add(s.GetText(_list));
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                    (c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
                TextRenderer.DrawText(g, string.Join(" ", texts.ToArray()), grid.Font, new Rectangle(rect.X + 2, 1, rect.Width - 4, bounds.Height - 1), SystemColors.ControlText, flags);
            }
        }
    }
}
