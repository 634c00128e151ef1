using DevExpress.Utils.Svg;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// Reads a text by its resource path ("Resources.TextResources.TermForms.AddingTermsPleaseWait"):
        /// the string resources are searched for the path's last part. A text the resources do not
        /// hold is made from that part's words ("Adding terms please wait").
        /// </summary>
        public static string LoadString(string resourcePath)
        {
            if (string.IsNullOrEmpty(resourcePath))
            {
                return string.Empty;
            }

            var key = resourcePath.Split('.').Last();
            string text = null;
            try
            {
                text = Brivitro.Resources.Strings.ResourceManager.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
            }

            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }

            var words = Regex.Replace(key, "(?<=[a-z0-9])(?=[A-Z])", " ").ToLowerInvariant();
            return char.ToUpperInvariant(words[0]) + words.Substring(1);
        }
    }
}
