/*
 * Sets a control's height so a hosted grid shows its rows, capped at maxItemsCount, plus the
 * visible sibling layout items, any horizontal scroll bar and a fixed 20-pixel margin. GridView's
 * private scrollInfo field is read through reflection to find out whether the horizontal scroll
 * bar shows and how big it is.
 */
using System.Linq;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using Brivitro.App.Onboarding.Home.Controls;

namespace Brivitro.App.Onboarding.Home.Support
{
    class LayoutSupport
    {
        public static void SetSizes(Control control, LayoutControlItem gridViewLayoutControlItem, GridView gridView, int itemsCount, int maxItemsCount, LayoutControlItem[] otherControls)
        {
            // Column widths are fitted before the scroll state is read.
            gridView.BestFitColumns();
            ScrollInfo scrollInfo = (ScrollInfo)typeof(GridView).GetField("scrollInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gridView);
            int rowHeight = 20;

            // Padding is added to the row count here, not to the pixels. For example, 8 items, a
            // maximum of 5 and padding 2 and 2 give 20 × (5 + 4) = 180.
            int height = rowHeight * (((itemsCount >= maxItemsCount) ? maxItemsCount : itemsCount) + gridViewLayoutControlItem.Padding.Top + gridViewLayoutControlItem.Padding.Bottom);

            if (control is LinksUserControl || control is LinksToObjectsUserControl)
            {
                // Link controls use 25 pixels per row. For example, 8 items, a maximum of 5 and
                // padding 2 and 2 give 25 × 5 + 4 = 129, and the control's height then adds its
                // own padding, the visible other items, the scroll bar and 20.
                height = (rowHeight + 5) * ((itemsCount >= maxItemsCount) ? maxItemsCount : itemsCount) 
                    + gridViewLayoutControlItem.Padding.Top 
                    + gridViewLayoutControlItem.Padding.Bottom;

                control.Height = height + control.Padding.Top + control.Padding.Bottom
                    + otherControls.Where(x => x.Visible).Sum(x => x.Height)
                    + (scrollInfo.HScrollVisible ? scrollInfo.HScrollSize : 0)
                    + 20;
            }
            else
            {
                // Other controls take the layout item's current height instead of a row-based
                // height.
                control.Height = gridViewLayoutControlItem.Height + control.Padding.Top + control.Padding.Bottom
                        + otherControls.Where(x => x.Visible).Sum(x => x.Height)
                        + (scrollInfo.HScrollVisible ? scrollInfo.HScrollSize : 0)
                        + 20;
            }
        }
    }
}
