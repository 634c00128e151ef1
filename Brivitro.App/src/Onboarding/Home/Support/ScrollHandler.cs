/*
 * Passes mouse-wheel scrolling from a grid to the enclosing TablePanel when the grid can't scroll
 * further that way. That happens when there is no visible vertical scroll bar, when the wheel
 * turns down with the last row in view, or when it turns up with the first row in view. In every
 * other case the event is left for the grid. Any exception is swallowed.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Onboarding.Home.Support
{
    public class ScrollHandler
    {
        public static void HandleMouseWheel(MouseEventArgs e, GridControl gridControl, TablePanel tablePanel)
        {
            try
            {
                var gridView = gridControl?.MainView as GridView;
                var viewInfo = gridView?.GetViewInfo() as GridViewInfo;
                // Handle of the last row the view currently lays out. It is null when the view has
                // no row info.
                var lastVisibleRowHandle = viewInfo?.RowsInfo?.LastOrDefault()?.RowHandle;
                // When this child scroll bar is missing or hidden, the grid has nothing to scroll.
                var vScrollBar = gridControl?.Controls.OfType<VCrkScrollBar>().FirstOrDefault();

                if (vScrollBar == null || !vScrollBar.Visible)
                {
                    ScrollParent(e, tablePanel);
                }
                else if (e.Delta < 0 && lastVisibleRowHandle.HasValue && gridView != null && (int)lastVisibleRowHandle == gridView.GetVisibleRowHandle(gridView.RowCount - 1) && gridView.IsRowVisible((int)lastVisibleRowHandle) == RowVisibleState.Visible)
                {
                    // For negative delta at the end of the grid, scroll the parent
                    ScrollParent(e, tablePanel);
                }
                else if (e.Delta > 0 && gridView != null && gridView.IsRowVisible(0) == RowVisibleState.Visible)
                {
                    // For positive delta at the start of the grid, scroll the parent
                    ScrollParent(e, tablePanel);
                }
            }
            catch { }
        }

        /// <summary>
        /// Marking the DevExpress event handled keeps the grid from scrolling as well as the panel.
        /// </summary>
        private static void ScrollParent(MouseEventArgs e, TablePanel tablePanel)
        {
            (e as DevExpress.Utils.DXMouseEventArgs).Handled = true;

            // A positive delta scrolls up, and any delta larger than the current offset stops at
            // the top. For example, Value 80 and Delta 120 give 0, not -40.
            if (e.Delta > tablePanel.VerticalScroll.Value)
            {
                tablePanel.VerticalScroll.Value = 0;
            }
            else
            {
                // A negative delta raises Value and scrolls down. For example, Value 80 and Delta
                // -120 give 200.
                tablePanel.VerticalScroll.Value -= e.Delta;
            }
        }
    }
}
