// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils): an image list.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection : Component
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public Size ImageSize { get; set; } = new Size(16, 16);

        public void AddImage(Image image) { Images.Add(image); }
        public void AddImage(Image image, string name) { Images.Add(image, name); }
    }

    /// <summary>The images of an image collection, each optionally under a name.</summary>
    public class ImageCollectionImages : List<Image>
    {
        private readonly Dictionary<string, Image> byName = new Dictionary<string, Image>();

        public void Add(Image image, string name)
        {
            Add(image);
            if (name != null)
            {
                byName[name] = image;
            }
        }

        /// <summary>The image stored under the name; null when there is none.</summary>
        public Image this[string name] { get { return name != null && byName.TryGetValue(name, out Image image) ? image : null; } }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public System.IFormatProvider Format { get; set; }

        /// <summary>
        /// FormatType is ignored in this stub, so a non-empty FormatString formats any IFormattable
        /// value, whereas in DevExpress a FormatType of None leaves the value unformatted.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(FormatString) && value is System.IFormattable formattable)
            {
                return formattable.ToString(FormatString, Format);
            }
            return value.ToString();
        }
    }

    public class DXMouseEventArgs : System.Windows.Forms.MouseEventArgs
    {
        public DXMouseEventArgs(System.Windows.Forms.MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(System.Windows.Forms.MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
