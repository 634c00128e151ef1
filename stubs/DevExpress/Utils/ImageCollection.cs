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

        public List<Image> Images { get; } = new List<Image>();
        public Size ImageSize { get; set; } = new Size(16, 16);

        public void AddImage(Image image) { Images.Add(image); }
        public void AddImage(Image image, string name) { Images.Add(image); }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public System.IFormatProvider Format { get; set; }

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
