using DevExpress.Utils.Svg;
using System.IO;

namespace Brivitro.App.Tools.ResourcesTools
{
    public static class ResourcesExtensions
    {
        public static SvgImage AsSvg(this byte[] svgAsBytes)
        {
            // SvgImage reads the stream in its constructor, so disposing it afterwards is fine.
            using (MemoryStream ms = new MemoryStream(svgAsBytes))
                return new SvgImage(ms);
        }
    }
}
