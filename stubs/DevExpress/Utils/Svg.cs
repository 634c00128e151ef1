// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils.Svg): SVG images kept as their text; the stand-in does not render them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        public SvgImage() { }

        public SvgImage(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                Text = reader.ReadToEnd();
            }
        }

        /// <summary>The SVG document's text.</summary>
        public string Text { get; private set; }
        public double Width { get; set; } = 16;
        public double Height { get; set; } = 16;

        public static SvgImage FromStream(Stream stream) { return stream == null ? null : new SvgImage(stream); }

        public static SvgImage FromFile(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return new SvgImage(stream);
            }
        }

        /// <summary>A blank bitmap of the requested size, since the stand-in has no SVG renderer.</summary>
        public Image Render(Size size) { return new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height)); }
        /// <summary>Renders the image at its own size; the palette is not used by the stand-in.</summary>
        public Image Render(object palette) { return Render(new Size((int)Width, (int)Height)); }

        public static implicit operator SvgImage(byte[] data) { return data == null ? null : new SvgImage(new MemoryStream(data)); }
    }
}

namespace DevExpress.Utils
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Utils.Svg;

    public class SvgImageCollection : Component
    {
        private readonly List<KeyValuePair<string, SvgImage>> images = new List<KeyValuePair<string, SvgImage>>();

        public SvgImageCollection() { }
        public SvgImageCollection(IContainer container) : this() { container?.Add(this); }

        public int Count { get { return images.Count; } }
        public Size ImageSize { get; set; } = new Size(16, 16);

        public void Add(string name, SvgImage image) { images.Add(new KeyValuePair<string, SvgImage>(name, image)); }
        public void Add(SvgImage image) { Add(string.Empty, image); }
        public SvgImage this[int index] { get { return images[index].Value; } }
        public SvgImage this[string name] { get { return images.Find(i => i.Key == name).Value; } }
        public int IndexOf(string name) { return images.FindIndex(i => i.Key == name); }
        public void Clear() { images.Clear(); }
        public Image GetImage(int index) { return this[index]?.Render(ImageSize); }
    }
}

namespace DevExpress.Utils
{
    /// <summary>Reads images embedded as resources of an assembly.</summary>
    public static class ResourceImageHelperCore
    {
        /// <summary>The SVG image stored under the name in the assembly; null when it has none.</summary>
        public static DevExpress.Utils.Svg.SvgImage CreateSvgImageFromResources(string name, System.Reflection.Assembly assembly)
        {
            return DevExpress.Utils.Svg.SvgImage.FromStream(assembly?.GetManifestResourceStream(name));
        }
    }
}
