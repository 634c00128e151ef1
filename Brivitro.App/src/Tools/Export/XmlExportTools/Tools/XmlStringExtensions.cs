using System.Text.RegularExpressions;

namespace Brivitro.App.Tools.Export.XmlExportTools.Tools
{
    public static class XmlStringExtensions
    {
        // Valid XML characters are #x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]
        // Notice that any control chars are considered invalid except for #x9 | #xA | #xD
        //https://stackoverflow.com/questions/6802743/output-write-string-cannot-include-characters
        private static readonly Regex xmlValidStringRegex = new Regex(@"([\x00-\x08]|[\x0B-\x0C]|[\x0E-\x1F])", RegexOptions.Compiled);

        /// <summary>
        /// Matching characters are removed rather than escaped, so the result can be shorter than
        /// the input. Null is returned unchanged.
        /// </summary>
        public static string ToXmlValidString(this string value) 
        {
            if (value is null)
                return value;

            return xmlValidStringRegex.Replace(value, string.Empty);
        }
    }
}
