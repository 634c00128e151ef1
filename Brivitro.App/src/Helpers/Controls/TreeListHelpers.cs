/*
 * Draws an image beside the text in a tree list cell by passing the event's drawing cache, bounds,
 * appearance and text to a shared helper.
 */
using DevExpress.XtraTreeList;
using System.Drawing;

namespace Brivitro.App.Helpers.Controls
{
    public class TreeListHelpers
    {
        /// <summary>
        /// Null event arguments or a null image draw nothing. By default the image is 16×16 with a
        /// 2-pixel gap.
        /// </summary>
        public static void AddImgToTextCell(CustomDrawNodeCellEventArgs? e, Image img, int defaultImgHeight = 16, int defaultImgWidth = 16, int leftRightGap = 2)
        {
            if (e == null || img == null) return;

            AddImgToTextCellHelper.AddImgToTextCell(e.Cache, e.Bounds, e.Appearance, e.CellText, img,
                defaultImgHeight, defaultImgWidth, leftRightGap);
        }
    }
}
