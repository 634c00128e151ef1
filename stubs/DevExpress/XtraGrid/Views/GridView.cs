// Stand-in for the DevExpress WinForms control suite (XtraGrid.Views.Grid): the table view, shown by the GridControl's DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }

    public enum GridMenuType { User, Column, Group, Summary, Row, AutoFilter }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView : ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool AllowCellMerge { get; set; }
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool AllowHtmlDrawGroups { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public bool WaitAnimationOptions { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool ShowPreview { get; set; }
    }

    public enum GroupDrawMode { Default, Standard, Office }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowChangeColumnParent { get; set; }
        public bool AllowChangeBandParent { get; set; }
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowExpandEmptyDetails { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool PrintHeader { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool ExpandAllDetails { get; set; }
    }

    public class GridViewOptionsHint
    {
        public bool ShowCellHints { get; set; } = true;
        public bool ShowColumnHeaderHints { get; set; } = true;
    }

    public class GridView : ColumnView
    {
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event FilterPopupExcelEventHandler ShowFilterPopupExcel;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event FilterPopupExcelDataEventHandler FilterPopupExcelData;
        public event FilterPopupExcelQueryFilterCriteriaEventHandler FilterPopupExcelQueryFilterCriteria;
        public event FilterPopupExcelParseFilterCriteriaEventHandler FilterPopupExcelParseFilterCriteria;
        public event CalcRowHeightEventHandler CalcRowHeight;
        public event EventHandler TopRowChanged;
        public event ColumnEventHandler ColumnWidthChanged;
        public event DragObjectOverEventHandler DragObjectOver;
        public event EventHandler EndSorting;
        public event EventHandler StartSorting;

        public GridView() { }
        public GridView(GridControl grid) : this() { grid.MainView = this; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewOptionsHint OptionsHint { get; } = new GridViewOptionsHint();
        public new ColumnViewOptionsSelection OptionsSelection { get { return base.OptionsSelection; } }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string GroupPanelText { get; set; }
        public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
        public event RowEventHandler GroupRowExpanded;
        public event RowEventHandler GroupRowCollapsed;
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        /// <summary>How many columns the rows are grouped by (the stand-in shows no groups).</summary>
        public int GroupCount { get; set; }
        public int LevelIndent { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int GroupRowHeight { get; set; } = -1;
        public bool IsFindPanelVisible { get; private set; }
        public ActiveFilterInfo ActiveFilter { get; } = new ActiveFilterInfo();
        public GridColumn PressedColumn { get; private set; }
        public bool IsSizingState { get { return false; } }
        public bool IsDetailView { get { return false; } }
        public bool IsDefaultState { get { return !IsEditing; } }
        public object Images { get; set; }
        public object HtmlImages { get; set; }

        public int TopRowIndex
        {
            get { return Grid?.FirstDisplayedScrollingRowIndex ?? 0; }
            set
            {
                if (Grid != null && value >= 0 && value < Grid.Rows.Count)
                {
                    Grid.FirstDisplayedScrollingRowIndex = value;
                    TopRowChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public override GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo { HitPoint = point, View = this };
            if (Grid == null)
            {
                return info;
            }
            DataGridView.HitTestInfo test = Grid.HitTest(point.X, point.Y);
            info.RowHandle = test.RowIndex >= 0 ? test.RowIndex : GridControl.InvalidRowHandle;
            info.Column = ColumnFromGridIndex(test.ColumnIndex);
            switch (test.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.HitTest = GridHitTest.RowCell;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    info.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    info.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    info.HitTest = GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        /// <summary>
        /// Group rows never occur in this stub. IsGroupRow always gives false, and the group
        /// methods down to ExpandGroupRow return fixed values or do nothing. In DevExpress, grouped
        /// rows get negative handles that these methods accept.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }
        public string GetGroupRowDisplayText(int rowHandle) { return string.Empty; }
        public object GetGroupRowValue(int rowHandle) { return null; }
        public bool GetRowExpanded(int rowHandle) { return true; }
        public void SetRowExpanded(int rowHandle, bool expanded) { }
        public int GetChildRowCount(int rowHandle) { return 0; }
        public int GetChildRowHandle(int rowHandle, int childIndex) { return GridControl.InvalidRowHandle; }
        public int GetParentRowHandle(int rowHandle) { return GridControl.InvalidRowHandle; }
        public int GetRowLevel(int rowHandle) { return 0; }
        public void CollapseAllGroups() { }
        public void ExpandAllGroups() { }
        public void ExpandGroupRow(int rowHandle) { }
        public void ExpandGroupRow(int rowHandle, bool expanded, bool recursive) { }
        public void CollapseGroupRow(int rowHandle) { }
        public void MakeRowVisible(int rowHandle) { if (IsValidRowHandle(rowHandle) && !Grid.Rows[rowHandle].Displayed) { Grid.FirstDisplayedScrollingRowIndex = rowHandle; } }
        public void MakeRowVisible(int rowHandle, bool invalidate) { MakeRowVisible(rowHandle); }
        /// <summary>
        /// Does nothing in this stub, while DevExpress scrolls the view horizontally to bring the
        /// column into sight.
        /// </summary>
        public void MakeColumnVisible(GridColumn column) { }
        public void BestFitColumns() { Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }
        public void BestFitColumns(bool useRowsLimit) { BestFitColumns(); }
        /// <summary>
        /// The customization form, filter editor and loading panel are not shown in this stub,
        /// because these calls have empty bodies.
        /// </summary>
        public void ShowCustomization() { }
        public void HideCustomization() { }
        public void ShowFindPanel() { IsFindPanelVisible = true; }
        public void HideFindPanel() { IsFindPanelVisible = false; ApplyFindFilter(null); }
        public void ShowFilterEditor(GridColumn column) { }
        public void ShowLoadingPanel() { }
        public void HideLoadingPanel() { }
        public void FocusInvalidRow() { Grid?.ClearSelection(); }
        public void OptionsLayoutReset() { }
        /// <summary>
        /// Layouts are neither saved nor restored in this stub: these four methods leave the stream
        /// and the file untouched. DevExpress writes and reads the view layout here.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream) { }
        public void SaveLayoutToStream(Stream stream) { }
        public void RestoreLayoutFromXml(string path) { }
        public void SaveLayoutToXml(string path) { }
        public void ClearGrouping() { }
        /// <summary>
        /// The column argument is ignored here, and the text goes to the current row's ErrorText.
        /// DevExpress attaches it to that column's cell in the focused row.
        /// </summary>
        public void SetColumnError(GridColumn column, string errorText) { if (Grid?.CurrentRow != null) { Grid.CurrentRow.ErrorText = errorText; } }
        public bool HasColumnErrors { get { return Grid != null && Grid.Rows.Cast<DataGridViewRow>().Any(r => !string.IsNullOrEmpty(r.ErrorText)); } }
        public void ClearColumnErrors() { if (Grid != null) { foreach (DataGridViewRow row in Grid.Rows) { row.ErrorText = string.Empty; } } }

        public GridCell[] GetSelectedCells()
        {
            if (Grid == null)
            {
                return new GridCell[0];
            }
            return Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => new GridCell(c.RowIndex, ColumnFromGridIndex(c.ColumnIndex))).Where(c => c.Column != null).ToArray();
        }

        public GridColumn[] GetSelectedCells(int rowHandle) { return GetSelectedCells().Where(c => c.RowHandle == rowHandle).Select(c => c.Column).ToArray(); }

        public void SelectCell(int rowHandle, GridColumn column) { Cell(rowHandle, column, c => c.Selected = true); }
        public void UnselectCell(int rowHandle, GridColumn column) { Cell(rowHandle, column, c => c.Selected = false); }
        public void SelectCell(GridCell cell) { SelectCell(cell.RowHandle, cell.Column); }
        public void UnselectCell(GridCell cell) { UnselectCell(cell.RowHandle, cell.Column); }
        /// <summary>
        /// Only the start and end columns of each row in the range are selected here, not the
        /// columns between them. DevExpress selects the whole rectangular block.
        /// </summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn) { for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) { SelectCell(i, startColumn); SelectCell(i, endColumn); } }
        public bool IsCellSelected(int rowHandle, GridColumn column) { bool selected = false; Cell(rowHandle, column, c => selected = c.Selected); return selected; }

        private void Cell(int rowHandle, GridColumn column, Action<DataGridViewCell> action)
        {
            if (IsValidRowHandle(rowHandle) && column?.GridViewColumn != null && column.GridViewColumn.DataGridView == Grid)
            {
                action(Grid.Rows[rowHandle].Cells[column.GridViewColumn.Index]);
            }
        }

        /// <summary>Pastes tab-separated clipboard text into the focused cell's row and column onwards.</summary>
        public void PasteFromClipboard()
        {
            string text = Clipboard.ContainsText() ? Clipboard.GetText() : null;
            if (string.IsNullOrEmpty(text) || FocusedColumn == null)
            {
                return;
            }
            List<GridColumn> visible = VisibleColumns;
            int row = FocusedRowHandle;
            foreach (string line in text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n'))
            {
                int column = visible.IndexOf(FocusedColumn);
                foreach (string value in line.Split('\t'))
                {
                    if (IsValidRowHandle(row) && column >= 0 && column < visible.Count && visible[column].OptionsColumn.AllowEdit && !visible[column].OptionsColumn.ReadOnly)
                    {
                        SetRowCellValue(row, visible[column], value);
                    }
                    column++;
                }
                row++;
            }
        }

        /// <summary>Writes the visible columns and rows as tab-separated text (the stand-in has no Excel writer).</summary>
        public void ExportToXls(string path) { ExportToText(path); }
        public void ExportToXls(string path, object options) { ExportToText(path); }
        public void ExportToXlsx(string path) { ExportToText(path); }
        public void ExportToXlsx(string path, object options) { ExportToText(path); }
        public void ExportToCsv(string path) { ExportToText(path); }

        private void ExportToText(string path)
        {
            List<GridColumn> visible = VisibleColumns;
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Join("\t", visible.Select(c => c.Caption)));
            for (int i = 0; i < RowCount; i++)
            {
                text.AppendLine(string.Join("\t", visible.Select(c => GetRowCellDisplayText(i, c))));
            }
            File.WriteAllText(path, text.ToString());
        }

        public override DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo GetViewInfo() { return new GridViewInfo(this); }

        public RowVisibleState IsRowVisible(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || !Grid.Rows[rowHandle].Visible)
            {
                return RowVisibleState.Hidden;
            }
            Rectangle shown = Grid.GetRowDisplayRectangle(rowHandle, true);
            Rectangle whole = Grid.GetRowDisplayRectangle(rowHandle, false);
            return shown.Height == 0 ? RowVisibleState.Hidden : shown.Height < whole.Height ? RowVisibleState.Partially : RowVisibleState.Visible;
        }

        public Rectangle ViewRect { get { return Grid?.ClientRectangle ?? Rectangle.Empty; } }

        public int LeftCoord
        {
            get { return Grid?.HorizontalScrollingOffset ?? 0; }
            set { if (Grid != null) { Grid.HorizontalScrollingOffset = Math.Max(0, value); } }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            Point mouse = Grid.PointToClient(Control.MousePosition);
            // Both arguments always report a single left-button click at the current pointer
            // position, whatever button or click count came in. DevExpress passes the real mouse
            // data.
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(new DXMouseEventArgs(MouseButtons.Left, 1, mouse.X, mouse.Y, 0), e.RowIndex, ColumnFromGridIndex(e.ColumnIndex)));
            RowClick?.Invoke(this, new RowClickEventArgs(new DXMouseEventArgs(MouseButtons.Left, 1, mouse.X, mouse.Y, 0), e.RowIndex));
        }

        /// <summary>A right click asks PopupMenuShowing for a menu and shows it.</summary>
        protected override void OnMouseUpCore(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null)
            {
                return;
            }
            GridHitInfo hitInfo = CalcHitInfo(e.Location);
            // The menu given to PopupMenuShowing starts empty, and only the Column or Row type is
            // ever produced, so nothing appears unless a handler adds items. DevExpress fills
            // column header menus with its own commands.
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(hitInfo.HitTest == GridHitTest.Column ? GridMenuType.Column : GridMenuType.Row, new DXPopupMenu(), hitInfo, e.Location);
            PopupMenuShowing(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.ShowPopup(Grid, e.Location);
            }
        }

        protected override void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            base.OnGridCellFormatting(sender, e);
            if (e.RowIndex < 0)
            {
                return;
            }
            GridColumn column = ColumnFromGridIndex(e.ColumnIndex);
            AppearanceObject appearance = new AppearanceObject();
            if (column != null)
            {
                appearance.Assign(column.AppearanceCell);
            }
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, appearance));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
            if (!appearance.BackColor.IsEmpty)
            {
                e.CellStyle.BackColor = appearance.BackColor;
            }
            if (!appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = appearance.ForeColor;
            }
            if (appearance.Options.UseFont)
            {
                e.CellStyle.Font = appearance.Font;
            }
        }
    }

    public class ActiveFilterInfo
    {
        public CriteriaOperator NonColumnFilterCriteria { get; set; }
        public string NonColumnFilter { get { return CriteriaOperator.ToString(NonColumnFilterCriteria); } set { NonColumnFilterCriteria = CriteriaOperator.Parse(value); } }
        public bool IsEmpty { get { return ReferenceEquals(NonColumnFilterCriteria, null); } }
        public void Clear() { NonColumnFilterCriteria = null; }
    }
}
