/*
 * Builds one shared image collection of nine color swatches, filled once by the static constructor
 * and exposed read-only through Images.
 */
using DevExpress.Utils;
using Brivitro.Resources;

namespace Brivitro.App.Helpers.CustomFields
{
    public static class ColorEditColorImages
    {
        private static readonly ImageCollection images;
        public static ImageCollection Images
        {
            get { return images; }
        }

        /// <summary>
        /// The add order fixes each image's index in the collection: 0 is gray, then blue, green,
        /// red, yellow, purple, orange, cyan, and 8 is lime, so any code picking a color by index
        /// depends on this sequence.
        /// </summary>
        static ColorEditColorImages()
        {
            images = new ImageCollection();
            images.AddImage(Brivitro.Resources.Resources.color_gray);
            images.AddImage(Brivitro.Resources.Resources.color_blue);
            images.AddImage(Brivitro.Resources.Resources.color_green);
            images.AddImage(Brivitro.Resources.Resources.color_red);
            images.AddImage(Brivitro.Resources.Resources.color_yellow);
            images.AddImage(Brivitro.Resources.Resources.color_purple);
            images.AddImage(Brivitro.Resources.Resources.color_orange);
            images.AddImage(Brivitro.Resources.Resources.color_cyan);
            images.AddImage(Brivitro.Resources.Resources.color_lime);
        }
    }
}
