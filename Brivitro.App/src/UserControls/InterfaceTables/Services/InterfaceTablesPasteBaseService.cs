/*
 * Turns tab-separated rows pasted from the clipboard into typed values for interface table
 * imports. Derived paste services can detect a header row by comparing it with a column template,
 * skip blank rows, and convert each cell with the parse helpers, where unparsable text falls back
 * to a default or null. Custom fields fill the 100 cells after the fixed columns, matching the
 * field1 to field100 names appended to the template.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    public class InterfaceTablesPasteBaseService
    {
        /// <summary>Longest text the repository keeps in a name-like interface table column.</summary>
        protected const int MAX_COLUMN_SIZE_500 = 500;
        /// <summary>Longest text the repository keeps in a type-like interface table column.</summary>
        protected const int MAX_COLUMN_SIZE_100 = 100;

        /// <summary>
        /// True when any cell of the first row equals any template column name. Line breaks are
        /// stripped before splitting on tabs, so a header copied with a trailing newline still
        /// matches. Null or blank data or template gives false.
        /// </summary>
        protected static bool IsFirstRowATemplate(string template, List<string> data)
        {
            string firstRow = data?.FirstOrDefault();
            if (string.IsNullOrWhiteSpace(firstRow) || string.IsNullOrWhiteSpace(template))
                return false;

            string[] values = firstRow.Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Split('\t', System.StringSplitOptions.RemoveEmptyEntries);

            string[] templateColumns = template.Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Split('\t', System.StringSplitOptions.RemoveEmptyEntries);

            return values.Intersect(templateColumns).Any();
        }

        /// <summary>
        /// A row counts as empty when every cell is blank or "Unchecked". A null row gives false,
        /// but a zero-length array gives true because TrueForAll holds when there are no items.
        /// </summary>
        protected static bool IsEmptyLine(string[] data)
        {
            if (data == null)
            {
                return false;
            }

            return data.ToList().TrueForAll(x => string.IsNullOrEmpty(x) || string.IsNullOrWhiteSpace(x) || x?.Equals("Unchecked") == true);
        } 

        /// <summary>
        /// Adds a tab first if one is missing, so "Name\tType" becomes
        /// "Name\tType\tfield1\t...field100\t".
        /// </summary>
        protected static string GetTemplateWithCustomFields(string template)
        {
            StringBuilder templateStringBuilder = new StringBuilder(template);

            if (!template.EndsWith("\t"))
                templateStringBuilder.Append("\t");

            for (int i = 1; i <= 100; i++)
            {
                templateStringBuilder.Append("field" + i + "\t");
            }

            return templateStringBuilder.ToString();
        }

        protected static int GetIntValueOrDefault(string stringValue, int defaultValue)
        {
            if (!int.TryParse(stringValue, out var result))
                return defaultValue;
            else
                return result;
        }

        protected static int? GetIntValueOrNull(string stringValue)
        {
            if (!int.TryParse(stringValue, out var result))
                return null;
            else
                return result;
        }

        /// <summary>
        /// Blank text gives false rather than defaultValue, so the default applies only to
        /// unrecognized text such as "maybe". The word lists are matched case-insensitively before
        /// bool.TryParse is tried.
        /// </summary>
        protected static bool GetBoolValueOrDefault(string stringValue, bool defaultValue)
        {
            string[] falseValues = new string[] { "0", "off", "no" };
            string[] trueValues = new string[] { "1", "on", "yes" };

            if (string.IsNullOrWhiteSpace(stringValue) || falseValues.Contains(stringValue.ToLower()))
                return false;

            if (trueValues.Contains(stringValue.ToLower()))
                return true;

            if (!bool.TryParse(stringValue, out var result))
                return defaultValue;
            else
                return result;
        }

        /// <summary>
        /// Blank text still gives false here; null is returned only for unrecognized text.
        /// </summary>
        protected static bool? GetBoolValueOrNull(string stringValue)
        {
            string[] falseValues = new string[] { "0", "off", "no" };
            string[] trueValues = new string[] { "1", "on", "yes" };

            if (string.IsNullOrWhiteSpace(stringValue) || falseValues.Contains(stringValue.ToLower()))
                return false;

            if (trueValues.Contains(stringValue.ToLower()))
                return true;

            if (!bool.TryParse(stringValue, out var result))
                return null;
            else
                return result;
        }

        protected static System.DateTime? GetDateTimeValueOrNull(string stringValue)
        {
            if (!System.DateTime.TryParse(stringValue, out var result))
                return null;
            else
                return result;
        }

        /// <summary>
        /// Blank cells and the word NULL, in any letter case, both count as missing.
        /// </summary>
        protected static string GetStringOrNull(string stringValue)
        {
            if (string.IsNullOrWhiteSpace(stringValue) || stringValue.ToUpper() == "NULL")
                return null;
            else
                return stringValue;
        }

        /// <summary>
        /// Trims before cutting, so "  abc  " with length 2 gives "ab". Null passes through
        /// unchanged.
        /// </summary>
        protected static string ShortenedString(string value, int length)
        {
            return value != null ? new string(value.Trim().Take(length).ToArray()) : value;
        }

        /// <summary>
        /// currentIndex is the index of the last fixed column, and the pre-increment starts reading
        /// at the next cell. With currentIndex 4 and 7 cells, Fields[0] and Fields[1] come from
        /// cells 5 and 6, and the other 98 fields are set to null.
        /// </summary>
        protected static void ReadCustomFieldsDataFromClipboardData(CustomFieldsData targetObject, string[] rowData, int currentIndex)
        {
            if (targetObject == null || rowData.Length == 0)
                return;

            for (int i = 0; i < 100; i++)
            {
                targetObject.Fields[i] = ++currentIndex < rowData.Length ? GetStringOrNull(rowData[currentIndex]) : null;
            }
        }
    }
}
