/*
 * Pairs an image with its tooltip text; both stay settable after construction.
 */
using System.Drawing;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class ImageData
    {
        public Image Image { get; set; }
        public string ToolTip { get; set; }

        public ImageData(Image image, string tooltip)
        {
            Image = image;
            ToolTip = tooltip;
        }
    }
}
