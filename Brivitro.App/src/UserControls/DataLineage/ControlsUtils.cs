using DevExpress.Utils.Drawing;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.DataLineage
{
    /// <summary>
    /// Drawing helpers for the hint text that grids and trees show below their rows.
    /// </summary>
    public static class ControlsUtils
    {
        /// <summary>
        /// Draws the text in gray, centred in a band of the given height that starts at the top
        /// of the bounds and is as wide as they are.
        /// </summary>
        public static void AddInfoText(this GraphicsCache cache, Rectangle bounds, string text, int height)
        {
            if (cache?.Graphics == null || string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            Rectangle textBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, height > 0 ? height : bounds.Height);
            TextRenderer.DrawText(cache.Graphics, text, SystemFonts.DefaultFont, textBounds, SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        /// <summary>
        /// The top edge of the rectangle moved down by the offset, with no height.
        /// </summary>
        public static Rectangle TopBoundRect(this Rectangle rectangle, int offset = 0)
        {
            return new Rectangle(rectangle.X, rectangle.Y + offset, rectangle.Width, 0);
        }

        /// <summary>
        /// The same rectangle placed at another Y.
        /// </summary>
        public static Rectangle WithY(this Rectangle rectangle, int y)
        {
            return new Rectangle(rectangle.X, y, rectangle.Width, rectangle.Height);
        }
    }
}
