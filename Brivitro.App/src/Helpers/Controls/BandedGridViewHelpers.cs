/*
 * Draws a one-pixel separator just left of each band after the first, in the view's vertical-line
 * colour and as tall as the whole grid control. It does nothing when the view or its band info is
 * missing, and it swallows any drawing exception.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Brivitro.App.Helpers.Controls
{
    public class BandedGridViewHelpers
    {
        public static void DrawVerticalLinesBetweenBands(BandedGridView bandedGridView, PaintExEventArgs e)
        {
            try
            {
                var viewInfo = bandedGridView?.GetViewInfo() as DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridViewInfo;
                var bandsInfo = viewInfo?.BandsInfo;

                if (bandsInfo == null)
                {
                    return;
                }

                // Starting at 1 skips the first band, so three bands get two separators.
                for (int i = 1; i < bandsInfo.Count; i++)
                {
                    var item = bandsInfo[i];
                    e.Cache.DrawLine(new System.Drawing.Point(item.Bounds.X - 1, item.Bounds.Y), new System.Drawing.Point(item.Bounds.X - 1, item.Bounds.Y + bandedGridView.GridControl.Height), bandedGridView.PaintAppearance.VertLine.BackColor, 1);
                }
            }
            catch { }
        }
    }
}
