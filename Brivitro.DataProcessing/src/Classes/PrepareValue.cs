/*
 * Converts raw database and reader values into nullable strings, integers, dates and booleans, and
 * prepares display text and HTML. DBNull and null map to null, or to false for booleans.
 * Conversions that fail return null instead of throwing, except in ToBool. Each string path goes
 * through ToString, so line breaks are normalized to CRLF before any later step. HTML text ends up
 * in a CDATA element; if that first attempt throws, text that is not already a full document is
 * first wrapped in an XHTML page with a styled paragraph.
 */
using Brivitro.Model.Data.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Brivitro.DataProcessing.Classes
{
    public static class PrepareValue
    {
        public static string ToStringWithoutBrackets(Object value)
        {
            if(value is DBNull || value == null)
            {
                return null;
            }
            else
            {
                // The value goes through ToString first, so lone LF characters are already CRLF
                // before brackets are stripped.
                return RemoveBrackets(ToString(value.ToString()));
            }
        }
        /// <summary>
        /// Strips one matching outer parenthesis pair per pass until the ends no longer match, so
        /// "((a))" becomes "(a)" and then "a".
        /// </summary>
        private static string RemoveBrackets(string value)
        {
            if(string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            var retValue = value;
            while(!string.IsNullOrWhiteSpace(retValue) && retValue.StartsWith("(") && retValue.EndsWith(")"))
            {
                // One character is cut from each end, so the loop stops on a single "(" or on an
                // empty or whitespace result.
                retValue = retValue.Substring(1);
                retValue = retValue.Remove(retValue.Length - 1);
            }
            return retValue;
        }
        public static string ToString(Object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }
            else
            {
                return FixNewLineChars(value.ToString());
            }
        }
        /// <summary>
        /// Returns null both when the column is missing and when reading or converting it throws.
        /// </summary>
        public static string ReaderValueToString(IDataReader reader, string column)
        {
            try
            {
                if(!HasReaderColumn(reader, column))
                {
                    return null;
                }
                return ToString(reader[column]);
            }
            catch(Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Compares each column name with the requested one, ignoring case, so "Title" matches a
        /// column named "TITLE".
        /// </summary>
        private static bool HasReaderColumn(IDataReader reader, string column)
        {
            for(int i=0; i<reader.FieldCount;i++)
            {
                if(reader.GetName(i).Equals(column, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        
        public static int? ToInt(Object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }
            else
            {
                try
                {
                    // Convert.ToInt32 parses strings and rounds fractional numbers to the nearest
                    // even integer, so 2.5 becomes 2. Unparsable or out-of-range input is caught
                    // and gives null.
                    return Convert.ToInt32(value);
                }
                catch
                {
                    return null;
                }
            }
        }
        public static DateTime? ToDateTime(Object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }
            else
            {
                try
                {
                    return Convert.ToDateTime(value);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// DBNull gives false, and so does null, because Convert.ToInt32(null) returns 0. Only a
        /// value equal to 1 gives true; "yes" throws a FormatException, which is not caught here.
        /// </summary>
        public static bool ToBool(Object value)
        {
            if (value is DBNull)
            {
                return false;
            }
            else
            {
                return (Convert.ToInt32(value) == 1);
            }
        }

        /// <summary>
        /// An unparsable or missing value gives an empty string, because a nullable with no value
        /// formats as "". Otherwise the date uses the current culture's default format.
        /// </summary>
        public static string SetDateTimeWithFormatting(Object value)
        {
            return ToDateTime(value).ToString();
        }

        /// <summary>
        /// Identical to SetDateTimeWithFormatting, so the time part is kept here too.
        /// </summary>
        public static string SetDateWithFormatting(Object value)
        {
            return ToDateTime(value).ToString();
        }

        /// <summary>
        /// A non-empty title is appended in parentheses: "Orders" with title "Sales" gives "Orders
        /// (Sales)". Without a title the name goes through ToString, so DBNull gives null.
        /// </summary>
        public static string CreateNameDisplayed(Object name, Object titleObj)
        {
            var title = ToString(titleObj);
            if (!string.IsNullOrEmpty(title))
                return name + " (" + title + ")";
            else
                return ToString(name);
        }

        /// <summary>
        /// Keeps the HTML if the plain text has any non-whitespace content, or if the HTML holds an
        /// image or table tag that has no plain-text counterpart. Otherwise it returns an empty
        /// string, and a null HTML value also gives an empty string.
        /// </summary>
        public static string GetHtmlText(string plainText, string htmlText)
        {
            if (htmlText == null)
                return string.Empty;

            if (!string.IsNullOrEmpty(plainText?.Trim()) ||
                htmlText.Contains("<img") ||
                htmlText.Contains("<table"))
                return htmlText;

            return string.Empty;
        }

        /// <summary>
        /// Returns null for null or empty input.
        /// </summary>
        public static XElement HtmlTextToXml(string htmlText)
        {
            XElement htmlContentXElem = null;
            if (!string.IsNullOrEmpty(htmlText))
            {
                try
                {
                    htmlContentXElem = new XElement("HtmlContent", new XCData(htmlText));
                }
                catch (Exception)
                {
                    // Text that already starts as an HTML document is retried unchanged; any other
                    // text is wrapped by FixDescription before the retry.
                    if (htmlText.StartsWith("<!DOCTYPE html"))
                    {
                        htmlContentXElem = new XElement("HtmlContent", new XCData(htmlText));
                    }
                    else
                    {
                        htmlContentXElem = new XElement("HtmlContent", new XCData(FixDescription(htmlText)));
                    }
                }
            }
            return htmlContentXElem;
        }

        /// <summary>
        /// Fix description value to good html value 
        /// </summary>
        /// <param name="descriptionValue">Description value (add inside paragraph tag)</param>
        /// <returns> Good html description value</returns>
        public static string FixDescription(string descriptionValue)
        {
            // Null or empty input is returned as it is, not wrapped.
            if (string.IsNullOrEmpty(descriptionValue))
            {
                return descriptionValue;
            }
            return string.Format(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
                <html xmlns=""http://www.w3.org/1999/xhtml"">
                    <head>
                        <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" /><title>
                        </title>
                        <style type=""text/css"">
                            .cs2654AE3A{{text-align:left;text-indent:0pt;margin:0pt 0pt 0pt 0pt}}
                            .cs416E45A4{{color:#000000;background-color:transparent;font-family:'Segoe UI';font-size:10pt;font-weight:normal;font-style:normal;}}
                        </style>
                    </head>
                    <body>
                        <p class=""cs2654AE3A""><span class=""cs416E45A4"">{0}</span></p></body>
                </html>", AddBreakLines(descriptionValue));
        }

        /// <summary>
        /// Turns every LF that is not already preceded by CR into CRLF. For example, "a\nb\r\nc"
        /// becomes "a\r\nb\r\nc". A lone CR stays as it is.
        /// </summary>
        public static string FixNewLineChars(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return value;

            Regex pattern = new Regex(@"(?<!\r)\n");
            return pattern.Replace(value, "\r\n");
        }

        private static string AddBreakLines(string descriptionValue)
        {
            StringBuilder sb = new StringBuilder(descriptionValue);
            // CRLF is replaced first so it becomes a single break; doing CR and LF first would
            // turn each CRLF into two breaks.
            sb.Replace("\r\n", "<br/>").Replace("\r", "<br/>").Replace("\n", "<br/>");
            return sb.ToString();
        }
        /// <summary>
        /// Removes every whitespace or separator character from the whole string, not only from its
        /// ends. For example, " a b\t" becomes "ab".
        /// </summary>
        public static string TrimAllWithInplaceCharArray(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            var len = str.Length;
            var src = str.ToCharArray();
            // dstIdx never runs ahead of i, so writing kept characters back into the same array
            // never overwrites one that is still unread.
            var dstIdx = 0;

            for (var i = 0; i < len; i++)
            {
                var ch = src[i];

                switch (ch)
                {
                    case '\u0020':
                    case '\u00A0':
                    case '\u1680':
                    case '\u2000':
                    case '\u2001':
                    case '\u2002':
                    case '\u2003':
                    case '\u2004':
                    case '\u2005':
                    case '\u2006':
                    case '\u2007':
                    case '\u2008':
                    case '\u2009':
                    case '\u200A':
                    case '\u202F':
                    case '\u205F':
                    case '\u3000':
                    case '\u2028':
                    case '\u2029':
                    case '\u0009':
                    case '\u000A':
                    case '\u000B':
                    case '\u000C':
                    case '\u000D':
                    case '\u0085':
                        continue;
                    default:
                        src[dstIdx++] = ch;
                        break;
                }
            }
            // Only the first dstIdx characters are kept, which drops the leftover tail of the
            // array.
            return new string(src, 0, dstIdx);
        }
    }
}
