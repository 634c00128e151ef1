/*
 * Extends a link model with a PNG image stored as a Base64 string, so XML serialization writes
 * only text while the Image property converts between that string and a bitmap on each access.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model
{
    public class LinkWithImageModel : LinkModel
    {
        public LinkWithImageModel() : base()
        {
        }

        public LinkWithImageModel(string text, string link, string base64Image) : base(text, link)
        {
            Base64Image = base64Image;
        }

        public LinkWithImageModel(string text, string link, string base64Image, ToolTipModel toolTip) : base(text, link, toolTip)
        {
            Base64Image = base64Image;
        }

        [XmlElement]
        public string Base64Image { get; set; }

        [XmlIgnore]
        public Image Image
        {
            get
            {
                try
                {
                    // The PNG data-URI prefix is stripped when present, so raw Base64 and data
                    // URIs both decode. A null Base64Image, bad Base64 or unreadable image data
                    // all end in the catch and return null.
                    byte[] bytes = Convert.FromBase64String(Base64Image.Replace("data:image/png;base64,", ""));
                    // The stream stays open for the bitmap's lifetime, since GDI+ may later
                    // need it for decoding.
                    var ms = new MemoryStream(bytes, 0, bytes.Length);
                    return Image.FromStream(ms, true);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            // Any image is re-encoded as PNG without a data-URI prefix, so a later read decodes a
            // new PNG bitmap whatever the original format was.
            set
            {
                using (var m = new MemoryStream())
                {
                    value.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                    byte[] imageBytes = m.ToArray();
                    Base64Image = Convert.ToBase64String(imageBytes);
                }
            }
        }
    }
}
