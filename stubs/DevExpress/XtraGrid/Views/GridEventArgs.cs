// Stand-in for the DevExpress WinForms control suite (XtraGrid.Views.Grid): the table view's event arguments.
using System;
using System.Collections.Generic;
using System.Drawing;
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
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
        }
        public GridMenuType MenuType { get; }
        public DXPopupMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
        public bool HasMenu { get { return Menu != null; } }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowStyleEventArgs : RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) : base(rowHandle) { Appearance = appearance; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : RowStyleEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle, appearance) { Column = column; }
        public GridColumn Column { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class CustomRowCellEditEventArgs : RowEventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) : base(rowHandle) { Column = column; RepositoryItem = item; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
        public object CellValue { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, Rectangle bounds) { Cache = cache; RowHandle = rowHandle; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public int RowHandle { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
        /// <summary>
        /// Draws nothing in this stub. In DevExpress, this call paints the row indicator with its
        /// default look so that a handler can then draw on top.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, Rectangle bounds) { Cache = cache; Column = column; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
        /// <summary>
        /// Has an empty body here. In DevExpress it paints the column header in the default way
        /// before the handler adds its own drawing.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
        /// <summary>
        /// Does nothing in this stub, whereas DevExpress draws the element with its default
        /// painting when this is called.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public class CalcRowHeightEventArgs : RowEventArgs
    {
        public CalcRowHeightEventArgs(int rowHandle, int rowHeight) : base(rowHandle) { RowHeight = rowHeight; }
        public int RowHeight { get; set; }
    }

    public delegate void CalcRowHeightEventHandler(object sender, CalcRowHeightEventArgs e);

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject) { DragObject = dragObject; }
        public object DragObject { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    /// <summary>An entry of a column's filter drop-down list.</summary>
    public class FilterItem
    {
        public FilterItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; set; }
        public object Value { get; set; }
        public override string ToString() { return Text; }
    }

    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox) { Column = column; ComboBox = comboBox; }
        public GridColumn Column { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox { get; }
    }

    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    public class FilterPopupExcelEventArgs : EventArgs
    {
        public FilterPopupExcelEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public bool ShowFiltersTab { get; set; } = true;
        public bool ShowValuesTab { get; set; } = true;
        public bool ShowComparisons { get; set; } = true;
        public bool ShowCustomFilters { get; set; } = true;
        public bool IsRadioMode { get; set; }
    }

    public delegate void FilterPopupExcelEventHandler(object sender, FilterPopupExcelEventArgs e);

    /// <summary>The values offered in a column's filter list: value, display text and whether it is checked.</summary>
    public class FilterPopupExcelDataEventArgs : EventArgs
    {
        private readonly List<Tuple<object, string, bool>> data = new List<Tuple<object, string, bool>>();

        public FilterPopupExcelDataEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public object HtmlImages { get; set; }
        public IReadOnlyList<Tuple<object, string, bool>> Data { get { return data; } }
        public void ClearData() { data.Clear(); }
        public void AddData(object value, string displayText) { AddData(value, displayText, false); }
        public void AddData(object value, string displayText, bool allowHtml) { data.Add(Tuple.Create(value, displayText, allowHtml)); }
    }

    public delegate void FilterPopupExcelDataEventHandler(object sender, FilterPopupExcelDataEventArgs e);

    public class FilterPopupExcelQueryFilterCriteriaEventArgs : EventArgs
    {
        public FilterPopupExcelQueryFilterCriteriaEventArgs(GridColumn column, object value) { Column = column; Value = value; }
        public GridColumn Column { get; }
        public object Value { get; }
        public CriteriaOperator FilterCriteria { get; set; }
    }

    public delegate void FilterPopupExcelQueryFilterCriteriaEventHandler(object sender, FilterPopupExcelQueryFilterCriteriaEventArgs e);

    public class FilterPopupExcelParseFilterCriteriaEventArgs : EventArgs
    {
        public FilterPopupExcelParseFilterCriteriaEventArgs(GridColumn column, CriteriaOperator filterCriteria) { Column = column; FilterCriteria = filterCriteria; }
        public GridColumn Column { get; }
        public CriteriaOperator FilterCriteria { get; }
        public object[] Values { get; private set; }
        public void SetValue(object value) { Values = new[] { value }; }
        public void SetValues(object[] values) { Values = values; }
    }

    public delegate void FilterPopupExcelParseFilterCriteriaEventHandler(object sender, FilterPopupExcelParseFilterCriteriaEventArgs e);
}
