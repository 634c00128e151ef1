/*
 * Base for nodes of a file-system tree that is expanded on demand. The constructor fixes path,
 * name, display name and icon once, and each subclass builds its children when GetChildItems is
 * called. Names come from overridable hooks, and icons are brought to a common 16 by 16 size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Helpers;

namespace Brivitro.App.UserControls.ConnectAndSynchDataLakeForm.SelectingDataControls.Base.HierarchyModel
{
    public abstract class Item
    {
        public string FullName { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public virtual Image Image { get; protected set; }

        /// <summary>Item image size.</summary>
        public static Size ItemSize { get; private set; } = new Size(16, 16);

        public abstract List<Item> GetChildItems();

        /// <summary>
        /// The hooks run from this constructor before any subclass constructor body, so overrides
        /// may rely only on FullName and Name; Name must be set before DisplayName because the
        /// default display name reads it.
        /// </summary>
        public Item(string fullName)
        {
            this.FullName = fullName ?? throw new ArgumentNullException(nameof(fullName));
            this.Name = this.GetName(fullName);
            this.DisplayName = this.GetDisplayName(fullName);
            this.Image = this.GetImage(fullName);
        }

        protected virtual string GetDisplayName(string fullName)
        {
            return Name;
        }

        protected virtual string GetName(string fullName)
        {
            return fullName;
        }

        protected Image GetImage(string fullName)
        {
            Image image = FileSystemHelper.GetImage(fullName, IconSizeType.Small, ItemSize);
            // An icon of any other size, e.g. 32 by 32, is redrawn scaled into a new 16 by 16
            // bitmap with high-quality smoothing.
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
