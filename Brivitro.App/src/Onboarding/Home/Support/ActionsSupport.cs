/*
 * Helpers for DevExpress grid events. One supplies a tooltip for the cell under the mouse in a
 * given column, read from a row object that implements IToolTip. Two others return the row object
 * under the current cursor in a GridView or a TileView. All are static and hold no state. Each one
 * hit-tests a client-space point to get a row handle, then maps that handle to its bound object
 * with GetRow.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using Brivitro.App.Onboarding.Home.Model.Interfaces;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using System.Windows.Forms;

namespace Brivitro.App.Onboarding.Home.Support
{
    class ActionsSupport
    {
        public static void GetActiveObjectInfo<T>(GridControl gridControl, GridView gridView, GridColumn gridColumn, ToolTipControllerGetActiveObjectInfoEventArgs e) where T : IToolTip
        {
            // Requests about other controls leave e.Info unset, so this grid adds no tooltip to
            // them.
            if (e.SelectedControl == gridControl)
            {
                GridHitInfo info = gridView.CalcHitInfo(e.ControlMousePosition);
                if (info.HitTest == GridHitTest.RowCell && info.Column == gridColumn)
                {
                    var obj = gridView.GetRow(info.RowHandle) as IToolTip;
                    // A row that doesn't implement IToolTip, or has no tooltip, leaves e.Info
                    // unset, so no tooltip appears.
                    if (obj?.ToolTip == null)
                        return;

                    // The object key changes with row and column, so moving to another cell counts
                    // as a new tooltip.
                    e.Info = new ToolTipControlInfo($"{info.RowHandle}-{info.Column}", obj.ToolTip.Text, obj.ToolTip.Title);
                }
            }
        }

        public static T GetRowDataUnderCursor<T>(GridView gridView) where T : class
        {
            // Control.MousePosition is in screen coordinates, so it is converted to the grid
            // control's client space before hit-testing.
            GridHitInfo info = gridView.CalcHitInfo(gridView.GridControl.PointToClient(Control.MousePosition));
            // Headers and empty space give null, and the as cast also gives null when the row is
            // not a T.
            if (info.InRowCell)
            {
                int rowHandle = info.RowHandle;
                return gridView.GetRow(rowHandle) as T;
            }

            return null;
        }

        public static T GetRowDataUnderCursor<T>(TileView gridView) where T : class
        {
            TileViewHitInfo info = gridView.CalcHitInfo(gridView.GridControl.PointToClient(Control.MousePosition));
            // InItem plays the role for tiles that InRowCell plays for grid cells.
            if (info.InItem)
            {
                int rowHandle = info.RowHandle;
                return gridView.GetRow(rowHandle) as T;
            }

            return null;
        }
    }
}
