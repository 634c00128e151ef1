using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.App.Tools.UI
{
    /// <summary>
    /// Opening a grid's own right-click menu: where the click landed is remembered with the menu,
    /// so its BeforePopup handler can ask whether a row was clicked and whether to stay closed.
    /// </summary>
    public static class Grids
    {
        private class PopupClickInfo
        {
            public bool IsRowClicked { get; init; }

            public bool ShouldCancel { get; init; }
        }

        private static readonly ConditionalWeakTable<PopupMenu, PopupClickInfo> clickInfos = new ConditionalWeakTable<PopupMenu, PopupClickInfo>();

        /// <summary>
        /// Opens the menu where the grid was right-clicked, in place of the grid's own menu. A click
        /// on the column headers is left to the grid's header menu; with onlyOnRows a click outside
        /// the rows opens nothing either.
        /// </summary>
        public static void ShowPopupMenu(this PopupMenu popupMenu, PopupMenuShowingEventArgs e, bool onlyOnRows)
        {
            if (popupMenu == null || e == null)
            {
                return;
            }

            bool isRowClicked = e.HitInfo?.InRow == true;
            bool isHeaderClicked = e.HitInfo?.InColumnPanel == true || e.MenuType == GridMenuType.Column;
            clickInfos.AddOrUpdate(popupMenu, new PopupClickInfo
            {
                IsRowClicked = isRowClicked,
                ShouldCancel = isHeaderClicked || (onlyOnRows && !isRowClicked)
            });
            if (isHeaderClicked)
            {
                return;
            }

            Control gridControl = e.HitInfo?.View?.GridControl;
            if (gridControl == null)
            {
                return;
            }

            e.Allow = false;
            popupMenu.ShowPopup(gridControl.PointToScreen(e.Point));
        }

        /// <summary>
        /// Opens the menu at a point of the view's grid.
        /// </summary>
        public static void ShowPopupMenu(PopupMenu popupMenu, BaseView view, Point point)
        {
            Control gridControl = view?.GridControl;
            if (popupMenu == null || gridControl == null)
            {
                return;
            }

            clickInfos.AddOrUpdate(popupMenu, new PopupClickInfo { IsRowClicked = true, ShouldCancel = false });
            popupMenu.ShowPopup(gridControl.PointToScreen(point));
        }

        /// <summary>
        /// For a BeforePopup handler (sender is the menu): whether the menu was opened by a click on
        /// a row.
        /// </summary>
        public static bool GetBeforePopupIsRowClicked(object sender)
        {
            return sender is PopupMenu popupMenu && clickInfos.TryGetValue(popupMenu, out var info) && info.IsRowClicked;
        }

        /// <summary>
        /// For a BeforePopup handler (sender is the menu): whether the menu should stay closed for
        /// where the click landed.
        /// </summary>
        public static bool GetBeforePopupShouldCancel(object sender)
        {
            return sender is PopupMenu popupMenu && clickInfos.TryGetValue(popupMenu, out var info) && info.ShouldCancel;
        }

        /// <summary>
        /// A click on a cell of the given column opens its editor at once (e.g. a check box is
        /// ticked with a single click).
        /// </summary>
        public static void ShowEditorOnClick(object sender, MouseEventArgs e, string fieldName)
        {
            if (sender is not GridView gridView || e == null || e.Button != MouseButtons.Left)
            {
                return;
            }

            GridHitInfo hitInfo = gridView.CalcHitInfo(e.Location);
            if (hitInfo?.InRowCell == true && hitInfo.Column?.FieldName == fieldName)
            {
                gridView.FocusedRowHandle = hitInfo.RowHandle;
                gridView.FocusedColumn = hitInfo.Column;
                gridView.ShowEditor();
            }
        }
    }
}
