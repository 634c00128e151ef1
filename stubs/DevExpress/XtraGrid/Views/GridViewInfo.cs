// Stand-in for the DevExpress WinForms control suite (XtraGrid.Views.Grid.ViewInfo): hit tests and layout records
// built from the DataGridView's own geometry.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, ColumnEdge, ColumnButton, ColumnFilterButton, ColumnPanel, GroupPanel, GroupPanelColumn, RowCell, Row, RowIndicator, RowEdge, EmptyRow, HScrollBar, VScrollBar, Footer, RowFooter, FilterPanel, RowPreview, RowGroupButton, RowGroupCheckSelector, MasterTabPageHeader, Band, BandEdge, BandPanel, CustomizationForm, RowDetail }

    public class GridHitInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseHitInfo
    {
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public BaseView View { get; set; }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
        /// <summary>
        /// Always false in this stub, which has no group rows; in DevExpress it is true when the
        /// point falls on a group row.
        /// </summary>
        public bool InGroupRow { get { return false; } }
        public bool InFilterPanel { get { return HitTest == GridHitTest.FilterPanel; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
    }

    public class GridCellInfo
    {
        public GridCellInfo(GridViewInfo viewInfo, int rowHandle, GridColumn column, Rectangle bounds) { GridViewInfo = viewInfo; RowHandle = rowHandle; Column = column; Bounds = bounds; }
        public GridViewInfo GridViewInfo { get; }

        /// <summary>The cell editor's layout record; the stand-in lays out no in-cell editors, so this stays null.</summary>
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; set; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public object CellValue { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GridRowInfo : DevExpress.Utils.Drawing.ObjectInfoArgs
    {
        public int RowHandle { get; set; }
        public GridViewInfo ViewInfo { get; set; }
        public Rectangle DataBounds { get; set; }
        /// <summary>
        /// Always false in this stub, which builds only data rows; in DevExpress it is true for
        /// group rows.
        /// </summary>
        public bool IsGroupRow { get { return false; } }
    }

    public class GridDataRowInfo : GridRowInfo
    {
        public List<GridCellInfo> Cells { get; } = new List<GridCellInfo>();
    }

    public class GridGroupRowInfo : GridRowInfo
    {
        public string GroupText { get; set; }
        public string GroupValueText { get; set; }
        public object EditValue { get; set; }
        public GridColumn Column { get; set; }
        public int Level { get; set; }
    }

    public class GridViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view)
        {
            DataGridView grid = view.GridControl;
            if (grid == null)
            {
                return;
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!row.Displayed)
                {
                    continue;
                }
                GridDataRowInfo info = new GridDataRowInfo { RowHandle = row.Index, Bounds = grid.GetRowDisplayRectangle(row.Index, false), ViewInfo = this };
                info.DataBounds = info.Bounds;
                foreach (GridColumn column in view.Columns)
                {
                    if (column.Visible && column.GridViewColumn != null && column.GridViewColumn.DataGridView == grid)
                    {
                        info.Cells.Add(new GridCellInfo(this, row.Index, column, grid.GetCellDisplayRectangle(column.GridViewColumn.Index, row.Index, false)));
                    }
                }
                RowsInfo.Add(info);
            }
        }

        public new GridView View { get { return (GridView)base.View; } }
        public List<GridRowInfo> RowsInfo { get; } = new List<GridRowInfo>();
        /// <summary>The view's areas: the whole client area and the column header strip at its top.</summary>
        public GridViewRects ViewRects
        {
            get
            {
                Rectangle client = View.GridControl?.ClientRectangle ?? Rectangle.Empty;
                int headerHeight = View.GridControl?.ColumnHeadersVisible == true ? View.GridControl.ColumnHeadersHeight : 0;
                return new GridViewRects(client, new Rectangle(client.X, client.Y, client.Width, headerHeight));
            }
        }
        public int ColumnRowHeight { get { return View.GridControl?.ColumnHeadersHeight ?? 0; } }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            foreach (GridRowInfo row in RowsInfo)
            {
                if (row.RowHandle == rowHandle && row is GridDataRowInfo data)
                {
                    return data.Cells.Find(c => c.Column == column);
                }
            }
            return null;
        }

        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo) { return GetGridCellInfo(hitInfo.RowHandle, hitInfo.Column); }
        public GridRowInfo GetGridRowInfo(int rowHandle) { return RowsInfo.Find(r => r.RowHandle == rowHandle); }
    }

    /// <summary>Areas of a grid view.</summary>
    public class GridViewRects
    {
        public GridViewRects(Rectangle client, Rectangle columnPanelActual)
        {
            Client = client;
            ColumnPanelActual = columnPanelActual;
        }

        public Rectangle Client { get; }
        public Rectangle ColumnPanelActual { get; }
    }
}
