/*
 * Describes a single file for a file list, taking its path and name from a FileInfo and its icon
 * scaled to 16 by 16; unlike the folder tree nodes, it has no children. TypeDisplayName is left
 * for callers to fill in.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DevExpress.Utils.Helpers;

namespace Brivitro.App.UserControls.ConnectAndSynchDataLakeForm.SelectingDataControls.Base.ObjectModel
{
    public class ObjectItem
    {
        public string FullName { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public virtual Image Image { get; private set; }
        public string TypeDisplayName { get; set; }

        /// <summary>Item image size.</summary>
        public static Size ItemSize { get; private set; } = new Size(16, 16);

        public ObjectItem(FileInfo fileInfo)
        {
            this.FullName = fileInfo.FullName;
            this.Name = fileInfo.Name;
            // Name and display name are both the file name with its extension and without the
            // folder path.
            this.DisplayName = fileInfo.Name;
            this.Image = this.GetImage(this.FullName);
        }

        protected Image GetImage(string fullName)
        {
            Image image = FileSystemHelper.GetImage(fullName, IconSizeType.Small, ItemSize);
            // Same normalisation as the tree nodes: an icon reported at any other size is redrawn
            // into a new 16 by 16 bitmap.
            if (image.Size != ItemSize)
            {
                var newImage = new Bitmap(ItemSize.Width, ItemSize.Height);
                using (var gr = Graphics.FromImage(newImage))
                {
                    gr.InterpolationMode = InterpolationMode.High;
                    gr.CompositingQuality = CompositingQuality.HighQuality;
                    gr.SmoothingMode = SmoothingMode.AntiAlias;
                    gr.DrawImage(image, 0, 0, ItemSize.Width, ItemSize.Height);
                    image = newImage;
                }
            }

            return image;
        }
    }
}
