// Stand-in for the DevExpress WinForms control suite (XtraGrid.Views.Base): the views that a GridControl shows.
// A view keeps its columns and settings and maps them onto the grid's DataGridView columns; row handles are row indexes.
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>A view's layout record.</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; }
    }

    /// <summary>A view's hit-test result.</summary>
    public class BaseHitInfo
    {
        public System.Drawing.Point HitPoint { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.XtraGrid.Views.Base.ViewInfo;

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public DefaultBoolean AllowPixelScrolling { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool AllowValidationErrors { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool SmartVertScrollBar { get; set; } = true;
        public DefaultBoolean AllowFixedGroups { get; set; }
        public bool AllowSmoothScrolling { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridEditingMode EditingMode { get; set; }
    }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused, DoubleClick }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public DefaultBoolean EnableAppearanceHotTrackedRow { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode MultiSelectMode { get; set; }
        public bool InvertSelection { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public DefaultBoolean ShowCustomFunctions { get; set; }
        public DevExpress.XtraGrid.Columns.FilterPopupMode ColumnFilterPopupMode { get; set; }
        public DefaultBoolean FilterEditorAllowCustomExpressions { get; set; }
        public DefaultBoolean AllowAutoFilterConditionChange { get; set; }
        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; } = true;
        public int FilterEditorViewMode { get; set; }
        public DefaultBoolean DefaultFilterEditorView { get; set; }
        public DefaultBoolean InHeaderSearchMode { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
    }

    public class ColumnViewOptionsView
    {
        public bool ShowViewCaption { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowButtons { get; set; } = true;
    }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class ColumnViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public int FindDelay { get; set; } = 1000;
        public string FindNullPrompt { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public DefaultBoolean HighlightFindResults { get; set; }
        public string FindFilterColumns { get; set; } = "*";
        public FindMode FindMode { get; set; }
        public DefaultBoolean ShowSearchNavButtons { get; set; }
        public FindPanelBehavior Behavior { get; set; }
        public DefaultBoolean ClearFindOnClose { get; set; }
    }

    public enum FindMode { Default, Always, FindClick }

    public enum FindPanelBehavior { Default, Filter, Search }

    public class ColumnViewOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean CopyColumnHeaders { get; set; }
        public ClipboardMode ClipboardMode { get; set; }
        public PasteMode PasteMode { get; set; }
        public DefaultBoolean AllowExcelFormat { get; set; }
        public DefaultBoolean AllowHtmlFormat { get; set; }
        public DefaultBoolean AllowRtfFormat { get; set; }
        public DefaultBoolean AllowCsvFormat { get; set; }
        public DefaultBoolean AllowTxtFormat { get; set; }
        public DefaultBoolean CopyCollapsedData { get; set; }
    }

    public enum ClipboardMode { Default, PlainText, Formatted }

    public enum PasteMode { Default, Append, Update, None }

    public class ColumnViewOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableGroupRowMenu { get; set; }
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowConditionalFormattingItem { get; set; }
        public bool ShowSplitItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public DefaultBoolean ShowFooterItem { get; set; }
        public bool ShowGroupSummaryEditorItem { get; set; }
        public DefaultBoolean ShowInHeaderSearchItem { get; set; }
    }

    public class ColumnViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject HotTrackedRow { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemFocused { get; } = new AppearanceObject();
        public AppearanceObject ItemSelected { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
    }

    public class BaseView : Component
    {
        public event EventHandler DataSourceChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler Layout;

        public string Name { get; set; }
        public GridControl GridControl { get; private set; }
        public object Tag { get; set; }
        public string ViewCaption { get; set; }
        public ColumnViewAppearances Appearance { get; } = new ColumnViewAppearances();
        /// <summary>
        /// Gives the same object as Appearance, unlike XtraGrid, whose PaintAppearance is a
        /// separate read-only set that merges Appearance with the skin's defaults.
        /// </summary>
        public ColumnViewAppearances PaintAppearance { get { return Appearance; } }
        public bool IsFocusedView { get { return GridControl != null && GridControl.ContainsFocus; } }
        public virtual object DataSource { get { return GridControl?.DataSource; } }
        public bool IsLoading { get; private set; }
        protected internal DataGridView Grid { get { return GridControl; } }
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Always null in this stub, whereas XtraGrid returns the master view when this view is a
        /// detail view.
        /// </summary>
        public DevExpress.XtraGrid.Views.Base.BaseView ParentView { get { return null; } }

        internal void Attach(GridControl grid)
        {
            GridControl = grid;
            grid.CellClick += OnGridCellClick;
            grid.CellDoubleClick += OnGridCellDoubleClick;
            grid.MouseDown += OnGridMouseDown;
            grid.MouseUp += OnGridMouseUp;
            grid.MouseMove += OnGridMouseMove;
            grid.MouseLeave += OnGridMouseLeave;
            grid.KeyDown += OnGridKeyDown;
            grid.KeyUp += OnGridKeyUp;
            grid.KeyPress += OnGridKeyPress;
            grid.GotFocus += OnGridGotFocus;
            grid.LostFocus += OnGridLostFocus;
            OnAttached(grid);
            SyncColumns();
            OnLoaded();
        }

        internal void Detach()
        {
            if (GridControl == null)
            {
                return;
            }
            GridControl.CellClick -= OnGridCellClick;
            GridControl.CellDoubleClick -= OnGridCellDoubleClick;
            GridControl.MouseDown -= OnGridMouseDown;
            GridControl.MouseUp -= OnGridMouseUp;
            GridControl.MouseMove -= OnGridMouseMove;
            GridControl.MouseLeave -= OnGridMouseLeave;
            GridControl.KeyDown -= OnGridKeyDown;
            GridControl.KeyUp -= OnGridKeyUp;
            GridControl.KeyPress -= OnGridKeyPress;
            GridControl.GotFocus -= OnGridGotFocus;
            GridControl.LostFocus -= OnGridLostFocus;
            OnDetaching(GridControl);
            GridControl = null;
        }

        protected virtual void OnAttached(GridControl grid) { }
        protected virtual void OnDetaching(GridControl grid) { }
        protected internal virtual void SyncColumns() { }
        protected internal virtual void OnDataSourceChanging() { }
        protected internal virtual void OnDataSourceChanged() { SyncColumns(); DataSourceChanged?.Invoke(this, EventArgs.Empty); }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e) { OnCellClick(e); Click?.Invoke(this, EventArgs.Empty); }
        private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e) { DoubleClick?.Invoke(this, new DXMouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)); }
        private void OnGridMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        private void OnGridMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(this, e); OnMouseUpCore(e); }
        private void OnGridMouseMove(object sender, MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        private void OnGridMouseLeave(object sender, EventArgs e) { MouseLeave?.Invoke(this, e); }
        private void OnGridKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        private void OnGridKeyUp(object sender, KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        private void OnGridKeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        private void OnGridGotFocus(object sender, EventArgs e) { GotFocus?.Invoke(this, e); }
        private void OnGridLostFocus(object sender, EventArgs e) { LostFocus?.Invoke(this, e); }

        protected virtual void OnCellClick(DataGridViewCellEventArgs e) { }
        protected virtual void OnMouseUpCore(MouseEventArgs e) { }

        public virtual void RefreshData() { GridControl?.RefreshDataSource(); }
        public virtual BaseViewInfo GetViewInfo() { return new BaseViewInfo(this); }
        public virtual object GetRow(int rowHandle) { return null; }
        /// <summary>
        /// Only the point is filled in here; XtraGrid's hit info also tells which element lies
        /// under it, such as a row, a column or a header.
        /// </summary>
        public virtual BaseHitInfo CalcHitInfo(Point point) { return new BaseHitInfo { HitPoint = point }; }

        /// <summary>Runs once the view has its grid and data.</summary>
        protected virtual void OnLoaded() { }
        public void LayoutChanged() { GridControl?.PerformLayout(); OnLayout(); }
        protected void OnLayout() { Layout?.Invoke(this, EventArgs.Empty); }
        public void Invalidate() { GridControl?.Invalidate(); }
        public void BeginUpdate() { GridControl?.BeginUpdate(); }
        public void EndUpdate() { GridControl?.EndUpdate(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        /// <summary>
        /// BeginSelection and EndSelection do nothing in this stub; in XtraGrid they hold back
        /// SelectionChanged until EndSelection, so a batch of changes raises it once.
        /// </summary>
        public void BeginSelection() { }
        public void EndSelection() { }
        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; }
        public void Focus() { GridControl?.Focus(); }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }

    public class ColumnView : BaseView
    {
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>
        /// CellValueChanging is never raised by this stub; XtraGrid raises it while the user edits
        /// a cell, before the value is posted.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanging;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event EventHandler RowCountChanged;
        public event EventHandler ColumnFilterChanged;
        /// <summary>
        /// RowUpdated is never raised by this stub, whereas XtraGrid raises it after a modified row
        /// is posted.
        /// </summary>
        public event RowObjectEventHandler RowUpdated;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler ColumnPositionChanged;
        public event RowFilterEventHandler CustomRowFilter;
        public event EventHandler DataManagerReset;

        private bool syncing;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            Columns.CollectionChanged += (s, e) => SyncColumns();
        }

        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; protected set; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsClipboard OptionsClipboard { get; } = new ColumnViewOptionsClipboard();
        public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
        public string ActiveFilterString { get; set; }
        public bool ActiveFilterEnabled { get; set; } = true;
        public string FindFilterText { get; private set; }
        /// <summary>The editor open in the focused cell (any control: check boxes are not text editors here).</summary>
        public System.Windows.Forms.Control ActiveEditor { get { return GridControl?.EditingControl; } }
        /// <summary>
        /// Reads and writes the editing control's Text, so the value is always a string or null,
        /// unlike XtraGrid, which gives the active editor's typed edit value.
        /// </summary>
        public object EditingValue { get { return GridControl?.EditingControl?.Text; } set { if (GridControl?.EditingControl != null) { GridControl.EditingControl.Text = Convert.ToString(value); } } }
        public bool IsEditing { get { return GridControl != null && GridControl.IsCurrentCellInEditMode; } }
        public bool IsInitialized { get { return true; } }
        public bool IsEmpty { get { return RowCount == 0; } }
        public virtual int RowCount { get { return GridControl?.Rows.Count ?? 0; } }
        public int DataRowCount { get { return RowCount; } }
        public int SelectedRowsCount { get { return GridControl?.SelectedRows.Count ?? 0; } }
        /// <summary>
        /// Adding to or clearing SortInfo sorts nothing in this stub, whereas in XtraGrid the rows
        /// are re-sorted to match it.
        /// </summary>
        public ColumnSortInfoCollection SortInfo { get; } = new ColumnSortInfoCollection();
        public GridColumnCollection VisibleColumns { get { GridColumnCollection c = new GridColumnCollection(this); c.AddRange(Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).ToArray()); return c; } }

        public int FocusedRowHandle
        {
            get { return GridControl?.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle; }
            set
            {
                // Negative values are ignored here, whereas XtraGrid uses negative handles for
                // group rows and the new item row and lets them be focused.
                if (GridControl == null || value < 0 || value >= GridControl.Rows.Count)
                {
                    return;
                }
                int column = GridControl.CurrentCell?.ColumnIndex ?? FirstVisibleGridColumn();
                if (column >= 0)
                {
                    GridControl.CurrentCell = GridControl.Rows[value].Cells[column];
                }
            }
        }

        public GridColumn FocusedColumn
        {
            get { return ColumnFromGridIndex(GridControl?.CurrentCell?.ColumnIndex ?? -1); }
            set
            {
                if (GridControl?.CurrentCell != null && value?.GridViewColumn != null && value.GridViewColumn.Visible)
                {
                    GridControl.CurrentCell = GridControl.Rows[GridControl.CurrentCell.RowIndex].Cells[value.GridViewColumn.Index];
                }
            }
        }

        public override object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? GridControl.Rows[rowHandle].DataBoundItem : null; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public object FocusedRowObject { get { return GetFocusedRow(); } }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }
        public virtual bool IsValidRowHandle(int rowHandle) { return GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? FindListIndex(GetRow(rowHandle)) : -1; }
        public int GetRowHandle(int dataSourceIndex) { return FindRowHandle(row => FindListIndex(row) == dataSourceIndex); }
        /// <summary>
        /// Visible index and row handle are the same number in this stub; in XtraGrid they differ
        /// once rows are grouped, since group rows get negative handles.
        /// </summary>
        public int GetVisibleIndex(int rowHandle) { return rowHandle; }
        public int GetVisibleRowHandle(int visibleIndex) { return visibleIndex; }
        public int LocateByValue(string fieldName, object value) { return FindRowHandle(row => Equals(ReadField(row, fieldName), value)); }

        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), fieldName); }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column, column?.FieldName); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return GetDisplayText(rowHandle, column, GetRowCellValue(rowHandle, column)); }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName)); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public string GetFocusedDisplayText() { return GetRowCellDisplayText(FocusedRowHandle, FocusedColumn); }
        public object GetFocusedValue() { return GetFocusedRowCellValue(FocusedColumn); }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value, fieldName); }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetRowCellValue(rowHandle, column, value, column?.FieldName); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedValue(object value) { SetFocusedRowCellValue(FocusedColumn, value); }

        public int[] GetSelectedRows()
        {
            if (GridControl == null)
            {
                return new int[0];
            }
            HashSet<int> rows = new HashSet<int>(GridControl.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            foreach (DataGridViewCell cell in GridControl.SelectedCells)
            {
                rows.Add(cell.RowIndex);
            }
            return rows.OrderBy(r => r).ToArray();
        }

        public bool IsRowSelected(int rowHandle) { return IsValidRowHandle(rowHandle) && GridControl.Rows[rowHandle].Selected; }
        public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) { GridControl.Rows[rowHandle].Selected = true; } }
        public void UnselectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) { GridControl.Rows[rowHandle].Selected = false; } }
        public void SelectAll() { GridControl?.SelectAll(); }
        public void ClearSelection() { GridControl?.ClearSelection(); }
        public void SelectRange(int startRowHandle, int endRowHandle) { for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) { SelectRow(i); } }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle))
            {
                return;
            }
            object row = GetRow(rowHandle);
            if (ListSource() is IList list && row != null && !list.IsReadOnly && !list.IsFixedSize)
            {
                list.Remove(row);
                RefreshData();
            }
            else if (!GridControl.Rows[rowHandle].IsNewRow && GridControl.DataSource == null)
            {
                GridControl.Rows.RemoveAt(rowHandle);
            }
        }

        public void DeleteSelectedRows() { foreach (int row in Enumerable.Reverse(GetSelectedRows())) { DeleteRow(row); } }
        /// <summary>
        /// Only adds through an IBindingList that allows new items, focuses nothing and raises no
        /// InitNewRow, whereas XtraGrid's AddNewRow moves focus to the new item row and raises
        /// InitNewRow.
        /// </summary>
        public void AddNewRow() { if (ListSource() is IBindingList list && list.AllowNew) { list.AddNew(); } }
        public bool PostEditor() { return GridControl == null || GridControl.EndEdit(); }
        public void CloseEditor() { PostEditor(); }
        public void HideEditor() { GridControl?.CancelEdit(); }
        public void ShowEditor() { GridControl?.BeginEdit(true); }
        public bool UpdateCurrentRow() { return PostEditor(); }
        public void RefreshRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) { GridControl.InvalidateRow(rowHandle); } }
        /// <summary>
        /// The column is ignored and the whole row is repainted, while XtraGrid refreshes only that
        /// cell.
        /// </summary>
        public void RefreshRowCell(int rowHandle, GridColumn column) { RefreshRow(rowHandle); }
        public void InvalidateRow(int rowHandle) { RefreshRow(rowHandle); }
        public void InvalidateRowCell(int rowHandle, GridColumn column) { RefreshRow(rowHandle); }
        /// <summary>
        /// Only clears the stored string and raises ColumnFilterChanged; setting or clearing
        /// ActiveFilterString never filters grid rows in this stub, unlike XtraGrid.
        /// </summary>
        public void ClearColumnsFilter() { ActiveFilterString = null; ColumnFilterChanged?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Empties SortInfo only and leaves the DataGridView's own sort in place, whereas
        /// XtraGrid's ClearSorting also restores the unsorted row order.
        /// </summary>
        public void ClearSorting() { SortInfo.Clear(); }
        /// <summary>
        /// Only stores the text; XtraGrid would filter or highlight the rows that match it.
        /// </summary>
        public void ApplyFindFilter(string text) { FindFilterText = text; }
        public void PopulateColumns() { Columns.Clear(); SyncColumns(); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = FocusedRowHandle - 1; }
        public void CopyToClipboard() { if (GridControl?.GetClipboardContent() is DataObject data) { Clipboard.SetDataObject(data); } }

        protected virtual string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            string text = column?.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : column?.DisplayFormat.GetDisplayText(value) ?? Convert.ToString(value);
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, rowHandle);
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        private object GetRowCellValue(int rowHandle, GridColumn column, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, FindListIndex(row), row, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            if (row != null)
            {
                return ReadField(row, fieldName);
            }
            int index = column?.GridViewColumn?.Index ?? -1;
            return IsValidRowHandle(rowHandle) && index >= 0 ? GridControl.Rows[rowHandle].Cells[index].Value : null;
        }

        private void SetRowCellValue(int rowHandle, GridColumn column, object value, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, FindListIndex(row), row, value, false));
            }
            else if (row != null)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName ?? string.Empty, true);
                if (property == null || property.IsReadOnly)
                {
                    return;
                }
                property.SetValue(row, value);
            }
            else if (column?.GridViewColumn != null && IsValidRowHandle(rowHandle))
            {
                GridControl.Rows[rowHandle].Cells[column.GridViewColumn.Index].Value = value;
            }
            else
            {
                return;
            }
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        protected static object ReadField(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            if (row is DataRowView view)
            {
                return view.Row.Table.Columns.Contains(fieldName) ? view[fieldName] : null;
            }
            // Rows built at run time (an ExpandoObject) hold their fields by name.
            if (row is System.Collections.Generic.IDictionary<string, object> fields)
            {
                return fields.TryGetValue(fieldName, out object fieldValue) ? fieldValue : null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property?.GetValue(row);
        }

        protected IList ListSource()
        {
            object source = GridControl?.DataSource;
            if (source is IListSource listSource)
            {
                source = listSource.GetList();
            }
            if (source is BindingSource binding)
            {
                source = binding.List;
            }
            return source as IList;
        }

        private int FindListIndex(object row) { IList list = ListSource(); return list != null && row != null ? list.IndexOf(row) : -1; }

        private int FindRowHandle(Func<object, bool> match)
        {
            for (int i = 0; i < RowCount; i++)
            {
                if (match(GetRow(i)))
                {
                    return i;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        private int FirstVisibleGridColumn()
        {
            foreach (DataGridViewColumn column in GridControl.Columns)
            {
                if (column.Visible)
                {
                    return column.Index;
                }
            }
            return -1;
        }

        protected GridColumn ColumnFromGridIndex(int index)
        {
            return index < 0 ? null : Columns.Find(c => c.GridViewColumn != null && c.GridViewColumn.Index == index);
        }

        /// <summary>Makes one DataGridView column per view column; with no columns, one per data field.</summary>
        protected internal override void SyncColumns()
        {
            if (GridControl == null || syncing)
            {
                return;
            }
            syncing = true;
            try
            {
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && GridControl.DataSource != null)
                {
                    foreach (PropertyDescriptor property in ListProperties())
                    {
                        GridColumn column = new GridColumn { FieldName = property.Name, Name = "col" + property.Name, ColumnType = property.PropertyType };
                        Columns.Add(column);
                        column.VisibleIndex = Columns.Count - 1;
                    }
                }
                foreach (GridColumn column in Columns)
                {
                    if (column.GridViewColumn == null || column.GridViewColumn.DataGridView != GridControl)
                    {
                        DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                        gridColumn.Name = column.Name ?? column.FieldName;
                        gridColumn.DataPropertyName = column.UnboundType == UnboundColumnType.Bound ? column.FieldName : null;
                        gridColumn.Tag = column;
                        column.GridViewColumn = gridColumn;
                        GridControl.Columns.Add(gridColumn);
                    }
                    column.Sync();
                }
                foreach (DataGridViewColumn gridColumn in GridControl.Columns.Cast<DataGridViewColumn>().ToList())
                {
                    if (gridColumn.Tag is GridColumn column && !Columns.Contains(column))
                    {
                        GridControl.Columns.Remove(gridColumn);
                    }
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private PropertyDescriptorCollection ListProperties()
        {
            object source = GridControl.DataSource;
            if (source is ITypedList typed)
            {
                return typed.GetItemProperties(null);
            }
            IList list = ListSource();
            if (list != null && list.Count > 0)
            {
                return TypeDescriptor.GetProperties(list[0]);
            }
            Type itemType = list?.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
            return itemType != null ? TypeDescriptor.GetProperties(itemType) : new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        protected override void OnAttached(GridControl grid)
        {
            grid.CurrentCellChanged += OnGridCurrentCellChanged;
            grid.CellValueChanged += OnGridCellValueChanged;
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.CellBeginEdit += OnGridCellBeginEdit;
            grid.CellEndEdit += OnGridCellEndEdit;
            grid.CellFormatting += OnGridCellFormatting;
            grid.RowValidating += OnGridRowValidating;
            grid.RowsAdded += OnGridRowsChanged;
            grid.RowsRemoved += OnGridRowsChanged;
            grid.SortCompare += OnGridSortCompare;
            grid.CellValidating += OnGridCellValidating;
            grid.DataBindingComplete += OnGridDataBindingComplete;
        }

        protected override void OnDetaching(GridControl grid)
        {
            grid.CurrentCellChanged -= OnGridCurrentCellChanged;
            grid.CellValueChanged -= OnGridCellValueChanged;
            grid.SelectionChanged -= OnGridSelectionChanged;
            grid.CellBeginEdit -= OnGridCellBeginEdit;
            grid.CellEndEdit -= OnGridCellEndEdit;
            grid.CellFormatting -= OnGridCellFormatting;
            grid.RowValidating -= OnGridRowValidating;
            grid.RowsAdded -= OnGridRowsChanged;
            grid.RowsRemoved -= OnGridRowsChanged;
            grid.SortCompare -= OnGridSortCompare;
            grid.CellValidating -= OnGridCellValidating;
            grid.DataBindingComplete -= OnGridDataBindingComplete;
        }

        private int lastFocusedRow = GridControl.InvalidRowHandle;
        private GridColumn lastFocusedColumn;

        private void OnGridCurrentCellChanged(object sender, EventArgs e)
        {
            int row = FocusedRowHandle;
            if (row != lastFocusedRow)
            {
                int previous = lastFocusedRow;
                lastFocusedRow = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, row));
            }
            GridColumn column = FocusedColumn;
            if (column != lastFocusedColumn)
            {
                GridColumn previous = lastFocusedColumn;
                lastFocusedColumn = column;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, column));
            }
        }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnFromGridIndex(e.ColumnIndex), GridControl.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            }
        }

        private void OnGridSelectionChanged(object sender, EventArgs e) { SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); }

        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs(!OptionsBehavior.Editable || OptionsBehavior.ReadOnly);
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (!e.Cancel)
            {
                ShownEditor?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnGridCellEndEdit(object sender, DataGridViewCellEventArgs e) { HiddenEditor?.Invoke(this, EventArgs.Empty); }

        private void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (ValidatingEditor == null || !GridControl.IsCurrentCellInEditMode)
            {
                return;
            }
            // The handler gets the cell's formatted value and any change it makes to Value is
            // dropped, while XtraGrid passes the editor's value and posts a changed Value.
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, args);
            e.Cancel = !args.Valid;
            if (e.Cancel && !string.IsNullOrEmpty(args.ErrorText))
            {
                GridControl.Rows[e.RowIndex].ErrorText = args.ErrorText;
            }
        }

        private void OnGridRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (ValidateRow == null || e.RowIndex < 0)
            {
                return;
            }
            // Fires each time DataGridView validates a row as focus leaves it, even an unchanged
            // row, whereas XtraGrid raises ValidateRow only for a row that was modified.
            ValidateRowEventArgs args = new ValidateRowEventArgs(e.RowIndex, GetRow(e.RowIndex));
            ValidateRow(this, args);
            e.Cancel = !args.Valid;
            GridControl.Rows[e.RowIndex].ErrorText = args.Valid ? string.Empty : args.ErrorText;
        }

        private void OnGridRowsChanged(object sender, EventArgs e) { RowCountChanged?.Invoke(this, EventArgs.Empty); }

        private void OnGridDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataManagerReset?.Invoke(this, EventArgs.Empty);
            if (CustomRowFilter == null)
            {
                return;
            }
            CurrencyManager manager = (CurrencyManager)GridControl.BindingContext[GridControl.DataSource, GridControl.DataMember];
            for (int i = 0; i < GridControl.Rows.Count; i++)
            {
                RowFilterEventArgs args = new RowFilterEventArgs(FindListIndex(GetRow(i)));
                CustomRowFilter(this, args);
                if (args.Handled)
                {
                    manager.SuspendBinding();
                    GridControl.Rows[i].Visible = args.Visible;
                    manager.ResumeBinding();
                }
            }
        }

        private void OnGridSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            GridColumn column = ColumnFromGridIndex(e.Column.Index);
            if (CustomColumnSort == null || column == null || column.SortMode != ColumnSortMode.Custom)
            {
                return;
            }
            // The two index arguments are grid row indexes, not the data source indexes XtraGrid
            // gives, and this runs only from DataGridView's SortCompare, which fires only while
            // the grid has no data source.
            CustomColumnSortEventArgs args = new CustomColumnSortEventArgs(column, e.CellValue1, e.CellValue2, GetRow(e.RowIndex1), GetRow(e.RowIndex2), e.RowIndex1, e.RowIndex2);
            CustomColumnSort(this, args);
            if (args.Handled)
            {
                e.SortResult = args.Result;
                e.Handled = true;
            }
        }

        protected virtual void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            GridColumn column = ColumnFromGridIndex(e.ColumnIndex);
            if (column == null)
            {
                return;
            }
            object value = column.UnboundType != UnboundColumnType.Bound ? GetRowCellValue(e.RowIndex, column) : e.Value;
            string text = GetDisplayText(e.RowIndex, column, value);
            if (e.DesiredType == typeof(string))
            {
                e.Value = text;
                e.FormattingApplied = true;
            }
        }
    }

    public class ColumnSortInfo
    {
        public ColumnSortInfo(GridColumn column, ColumnSortOrder order) { Column = column; SortOrder = order; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class ColumnSortInfoCollection : List<ColumnSortInfo>
    {
        public void ClearAndAddRange(ColumnSortInfo[] infos) { Clear(); AddRange(infos); }
    }
}
