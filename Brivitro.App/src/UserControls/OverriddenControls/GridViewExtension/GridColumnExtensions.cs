using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.App.UserControls.OverriddenControls.GridViewExtension
{
    public static class GridColumnExtensions
    {
        /// <summary>
        /// Where the column's cell of the given row is drawn, in the grid's coordinates; null when
        /// the column has no grid view or the cell is not on screen.
        /// </summary>
        public static Rectangle? GetCellBounds(this GridColumn column, int rowHandle)
        {
            if (column?.View is not GridView gridView)
            {
                return null;
            }

            var viewInfo = gridView.GetViewInfo() as GridViewInfo;
            var cellInfo = viewInfo?.GetGridCellInfo(rowHandle, column);
            return cellInfo == null || cellInfo.Bounds.IsEmpty ? null : cellInfo.Bounds;
        }
    }
}
