using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Brivitro.Helpers
{
    public static class ImagesHelper
    {
        /// <summary>
        /// The image as PNG in Base64 (for embedding in HTML text); null for no image.
        /// </summary>
        public static string GetBase64FromImage(Image image)
        {
            if (image == null)
            {
                return null;
            }

            using var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            return Convert.ToBase64String(stream.ToArray());
        }
    }
}
