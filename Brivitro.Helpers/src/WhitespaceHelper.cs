using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;

namespace Brivitro.Helpers
{
    /// <summary>
    /// Shows whitespace at the start and end of a value, which a grid cell would otherwise hide:
    /// each such character becomes a visible mark in the accent colour (· space, → tab, ↵ line
    /// break, ¤ any other whitespace).
    /// </summary>
    public static class WhitespaceHelper
    {
        /// <summary>
        /// Whether the value starts or ends with whitespace.
        /// </summary>
        public static bool ContainsTrimmedWhitespaceCharacters(string value)
        {
            return !string.IsNullOrEmpty(value) && (char.IsWhiteSpace(value[0]) || char.IsWhiteSpace(value[value.Length - 1]));
        }

        /// <summary>
        /// The value as HTML with its leading and trailing whitespace marked in
        /// <paramref name="markColor"/>, after the status image (base64 PNG) when one is given and
        /// the error icon when <paramref name="anyError"/>.
        /// </summary>
        public static string GetFormattedString(string value, Color markColor, string base64StatusImage, Image errorIcon, bool anyError)
        {
            var builder = new StringBuilder();
            if (anyError && errorIcon != null)
            {
                builder.Append($"<img src=\"data:image/png;base64,{ImagesHelper.GetBase64FromImage(errorIcon)}\"/> ");
            }
            if (!string.IsNullOrEmpty(base64StatusImage))
            {
                builder.Append($"<img src=\"data:image/png;base64,{base64StatusImage}\"/> ");
            }
            if (string.IsNullOrEmpty(value))
            {
                return builder.ToString();
            }

            int start = 0;
            while (start < value.Length && char.IsWhiteSpace(value[start]))
            {
                start++;
            }
            int end = value.Length;
            while (end > start && char.IsWhiteSpace(value[end - 1]))
            {
                end--;
            }

            AppendMarks(builder, value.Substring(0, start), markColor);
            builder.Append(WebUtility.HtmlEncode(value.Substring(start, end - start)));
            AppendMarks(builder, value.Substring(end), markColor);
            return builder.ToString();
        }

        private static void AppendMarks(StringBuilder builder, string whitespace, Color markColor)
        {
            if (whitespace.Length == 0)
            {
                return;
            }
            string marks = new string(whitespace.Select(GetMark).ToArray());
            builder.Append($"<span style=\"color:{ColorTranslator.ToHtml(markColor)}\">{marks}</span>");
        }

        private static char GetMark(char whitespace)
        {
            switch (whitespace)
            {
                case ' ':
                    return '·';
                case '\t':
                    return '→';
                case '\r':
                case '\n':
                    return '↵';
                default:
                    return '¤';
            }
        }
    }
}
