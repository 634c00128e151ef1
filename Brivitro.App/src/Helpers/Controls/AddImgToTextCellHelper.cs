/*
 * Paints a cell as an icon followed by text. The background is filled first, then the image is
 * drawn after a left gap and centred vertically, and then the text fills the width left over.
 * Nothing is painted when the cache, the appearance or the image is null.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System;
using System.Drawing;
using System.Linq;

namespace Brivitro.App.Helpers.Controls
{
  class AddImgToTextCellHelper
  {
    public const int DEFAULT_CELL_IMG_HEIGHT = 16;
    public const int DEFAULT_CELL_IMG_WIDTH = 16;
    public const int DEFAULT_IMG_LEFT_RIGHT_GAP = 2;
    /// <summary>
    /// Equals the image width plus the gap on both sides: 16 + 2 × 2 = 20.
    /// </summary>
    public const int DEFAULT_IMG_WITH_GAP_WIDTH = 20;

    public static void AddImgToTextCell(GraphicsCache cache, Rectangle bounds, AppearanceObject apperance, string text, Image img, int defaultImgHeight, int defaultImgWidth, int leftRightGap)
    {
      if (cache == null || apperance == null || img == null)
      {
        return;
      }

      apperance.DrawBackground(cache, bounds);

      int cell_height = bounds.Height;

      int img_height = System.Math.Min(cell_height, defaultImgHeight);
      // A 20-pixel cell with a 16-pixel image gives an offset of (20 − 16) / 2 = 2.
      int y_offset = (cell_height - img_height) / 2;

      Rectangle img_rect = new Rectangle(bounds.X + leftRightGap, bounds.Y + y_offset, defaultImgWidth, defaultImgHeight);
      cache.DrawImage(img, img_rect); // Draw the icon

      int text_left_offset = defaultImgWidth + (2 * leftRightGap);
      Rectangle text_rect = new Rectangle(bounds.X + text_left_offset, bounds.Y, bounds.Width - text_left_offset, bounds.Height);
      apperance.DrawString(cache, text, text_rect); // Draw the text
    }

  }
}
