using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.Helpers.SQL.CopyIntoParser
{
    /// <summary>
    /// Finds the COPY INTO statements of a T-SQL batch (Azure Synapse dedicated pools):
    /// COPY INTO [schema.]table [(columns)] FROM 'location' [, 'location' ...] WITH (...).
    /// Names may be bracketed or double-quoted. Text inside comments is not searched.
    /// </summary>
    public static class CopyIntoParser
    {
        private const string Name = @"(?:\[(?:[^\]]|\]\])+\]|""(?:[^""]|"""")+""|[^\s.\[\]""(),;']+)";

        private static readonly Regex CopyInto = new Regex(
            @"\bCOPY\s+INTO\s+(?:(?<db>" + Name + @")\s*\.\s*)?(?:(?<schema>" + Name + @")\s*\.\s*)?(?<table>" + Name + @")\s*(?:\((?:[^()]|\([^()]*\))*\)\s*)?FROM\s+'(?<location>(?:[^']|'')*)'",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex Comments = new Regex(@"/\*.*?\*/|--[^\r\n]*", RegexOptions.Singleline);

        public static List<CopyIntoStatementModel> ExtractCopyIntoStatementModelsFromQuery(string query)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                return new List<CopyIntoStatementModel>();
            }

            var text = Comments.Replace(query, " ");
            return CopyInto.Matches(text)
                .Cast<Match>()
                .Select(match => new CopyIntoStatementModel
                {
                    // With two parts the first is the schema; with three the middle one is.
                    Schema = Unquote(match.Groups["schema"].Success ? match.Groups["schema"].Value
                        : match.Groups["db"].Success ? match.Groups["db"].Value : null),
                    TableName = Unquote(match.Groups["table"].Value),
                    FromLocation = match.Groups["location"].Value.Replace("''", "'")
                })
                .ToList();
        }

        private static string Unquote(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (name.StartsWith("[") && name.EndsWith("]"))
            {
                return name.Substring(1, name.Length - 2).Replace("]]", "]");
            }

            if (name.StartsWith("\"") && name.EndsWith("\""))
            {
                return name.Substring(1, name.Length - 2).Replace("\"\"", "\"");
            }

            return name;
        }
    }
}
