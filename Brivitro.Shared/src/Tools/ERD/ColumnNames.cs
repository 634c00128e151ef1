using System.Net;

namespace Brivitro.Shared.Tools.ERD
{
    /// <summary>
    /// Names of nested columns: the path of parent columns joined with ".", then the column name,
    /// and the title in parentheses when there is one, for example "address.street (Street)".
    /// </summary>
    public static class ColumnNames
    {
        public static string GetFullName(string path, string name, string title)
        {
            string fullName = string.IsNullOrEmpty(path) ? name : path + "." + name;
            return string.IsNullOrEmpty(title) ? fullName : fullName + " (" + title + ")";
        }

        /// <summary>
        /// The same name as GetFullName for HTML output: every part is HTML-encoded and the column's
        /// own name is bold, so the path reads as its context.
        /// </summary>
        public static string GetFullNameFormatted(string path, string name, string title)
        {
            string fullName = "<b>" + WebUtility.HtmlEncode(name) + "</b>";
            if (!string.IsNullOrEmpty(path))
                fullName = WebUtility.HtmlEncode(path + ".") + fullName;
            return string.IsNullOrEmpty(title) ? fullName : fullName + " (" + WebUtility.HtmlEncode(title) + ")";
        }
    }
}
