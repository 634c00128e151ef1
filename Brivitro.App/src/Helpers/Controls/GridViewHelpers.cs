using System.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace Brivitro.App.Helpers.Controls
{
    public static class GridViewHelpers
    {
        /// <summary>
        /// Draws the cell's text with the image before it, as AddImgToTextCellHelper does for any
        /// cell.
        /// </summary>
        public static void AddImgToTextCell(RowCellCustomDrawEventArgs e, Image img, int defaultImgHeight, int defaultImgWidth, int leftRightGap)
        {
            AddImgToTextCellHelper.AddImgToTextCell(e.Cache, e.Bounds, e.Appearance, e.DisplayText, img, defaultImgHeight, defaultImgWidth, leftRightGap);
        }
    }
}
