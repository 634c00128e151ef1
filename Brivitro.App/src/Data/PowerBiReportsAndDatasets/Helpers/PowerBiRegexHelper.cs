/*
 * Pulls names and references out of Power Query M scripts, DAX expressions and connection strings
 * using precompiled regular expressions held in static fields. Each method runs one or two of
 * these patterns over the given text and returns captured groups, falling back to null, an empty
 * string, (null, null) or an empty collection when nothing matches. The section pattern feeds both
 * ExtractSections and GetOriginTableNameForDataflow, and ExtractSections in turn feeds the
 * per-section rename extraction. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using Brivitro.App.Helpers.DataLineage;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers
{
    public static class PowerBiRegexHelper
    {
        /// <summary>
        /// Matches a parenthesised number at the very end, with surrounding whitespace, so "Sales
        /// (2) " becomes "Sales".
        /// </summary>
        private static readonly Regex trailingNumberInParenthesesRegex = new Regex(@"\s*\(\d+\)\s*$", RegexOptions.Compiled);

        /// <summary>
        /// The greedy group captures everything between the first "{" after the table argument and
        /// the last "}" that is followed by the closing parenthesis.
        /// </summary>
        private static readonly Regex renameColumnsPattern =
          new Regex(@"Table\.RenameColumns\([^,]+,\s*\{(.*)\}\s*\)",
              RegexOptions.Compiled);

        private static readonly Regex columnPairPattern =
            new Regex(@"\{\s*""([^""]+)""\s*,\s*""([^""]+)""\s*\}",
                RegexOptions.Compiled);

        /// <summary>
        /// Accepts both shared Name = let and shared #"Quoted Name" = let, capturing the name
        /// without the # or quotes.
        /// </summary>
        private static readonly Regex sectionNamePattern =
            new Regex(@"shared\s+#?""?([^""]*?)""?\s*=\s*let",
                RegexOptions.Multiline | RegexOptions.Compiled);

        /// <summary>
        /// Singleline lets the body span lines; the lazy body ends at the first standalone "in"
        /// followed by whitespace, so a nested let...in cuts the section short.
        /// </summary>
        private static readonly Regex sectionPattern =
            new Regex(@"shared\s+#?""?([^""]*?)""?\s*=\s*let(.*?)\bin\s",
                RegexOptions.Compiled | RegexOptions.Singleline);

        private static readonly Regex sourcePattern =
            new Regex(@"Source\{\[Schema\s*=\s*""([^""]*)"",\s*Item\s*=\s*""([^""]*)""\]\}",
                RegexOptions.Multiline | RegexOptions.Compiled);

        /// <summary>
        /// Group 1 is a quoted table, group 2 a bare identifier table, and group 3 the bracketed
        /// column or measure; both table groups are optional.
        /// </summary>
        private static readonly Regex measurePattern = new Regex(
                   @"(?:'([^']+)'|\b([a-zA-Z0-9_]+))?\[\s*([^\[\]]+)\s*\]", RegexOptions.Compiled);

        private static readonly Regex filePattern = new Regex(@"File\.Contents\(""([^""]+)""\)", RegexOptions.Compiled);
        /// <summary>
        /// Captures dotted numbers, the port after the colon and a word-character identifier after
        /// the slash.
        /// </summary>
        private static readonly Regex addressWithSid = new Regex(@"(\d+\.\d+\.\d+\.\d+):(\d+)/(\w+)", RegexOptions.Compiled);
        private static readonly Regex datasetsTableNameCreatedFromDataflow = new Regex(@"entity\s*=\s*""([^""]+)", RegexOptions.Compiled);
        private static readonly Regex query = new Regex(@"Query=""(.*?)""", RegexOptions.Compiled);
        private static readonly Regex firstSquareBrackets = new Regex(@"\[(.*?)\]", RegexOptions.Compiled);
        private static readonly Regex ssasCubeName = new Regex(@"\[Id=""([^""]+)""\]", RegexOptions.Compiled);


        /// <summary>
        /// Only the first File.Contents call counts: File.Contents("C:\data\sales.xlsx") yields
        /// "sales.xlsx". Returns null when there is none.
        /// </summary>
        public static string ExtractFileName(string mCode)
        {
            var match = filePattern.Match(mCode);
            if (match.Success)
            {
                return System.IO.Path.GetFileName(match.Groups[1].Value);
            }
            return null;
        }

        public static string RemoveTrailingNumberInParentheses(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }
            return trailingNumberInParenthesesRegex.Replace(input, string.Empty);
        }

        /// <summary>
        /// Only the first Table.RenameColumns in the text is read. The result is keyed by the
        /// second string of each pair and maps to the first, so {"A","B"} gives ["B"] = "A"; a
        /// repeated key keeps the last pair.
        /// </summary>
        public static Dictionary<string, string> ExtractRenamedColumns(string mCode)
        {
            Dictionary<string, string> renamedColumns = new Dictionary<string, string>();

            Match renameMatch = renameColumnsPattern.Match(mCode);

            if (renameMatch.Success)
            {
                string columnPairsRaw = renameMatch.Groups[1].Value;

                foreach (Match pairMatch in columnPairPattern.Matches(columnPairsRaw).Cast<Match>())
                {
                    if (pairMatch.Groups.Count == 3)
                    {
                        string newName = pairMatch.Groups[1].Value;
                        string oldName = pairMatch.Groups[2].Value;

                        renamedColumns[oldName] = newName;
                    }
                }
            }

            return renamedColumns;
        }

        /// <summary>
        /// Sections without any renames are left out, and a repeated section name keeps the renames
        /// of its later occurrence.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ExtractRenamedColumnsWithTableNames(string mCode)
        {
            var renamedColumnsWithTableNames = new Dictionary<string, Dictionary<string, string>>();

            var sections = ExtractSections(mCode);
            foreach ((string sectionName, string sectionContent) in sections)
            {
                var columnRenames = ExtractRenamedColumns(sectionContent);
                if (!columnRenames.IsNullOrEmpty())
                {
                   renamedColumnsWithTableNames[sectionName] = columnRenames;
                }
            }

            return renamedColumnsWithTableNames;
        }

        /// <summary>
        /// Section names here are compared untrimmed and ignoring case; the first Source{[Schema,
        /// Item]} step in a matching section wins. Schema "dbo" and Item "Sales" give "dbo Sales".
        /// A matching section without such a step falls through to later sections, and null comes
        /// back when none match.
        /// </summary>
        public static string GetOriginTableNameForDataflow(this string document, string datasetTableName)
        {
            if (string.IsNullOrWhiteSpace(document))
                return null;

            MatchCollection matches = sectionPattern.Matches(document);

            foreach (Match match in matches.Cast<Match>())
            {
                if (match.Success)
                {
                    string sectionName = match.Groups[1].Value;
                    string sectionContent = match.Groups[2].Value;

                    if (string.Equals(sectionName, datasetTableName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Match sourceMatch in sourcePattern.Matches(sectionContent).Cast<Match>())
                        {
                            if (sourceMatch.Success)
                            {
                                string schemaName = sourceMatch.Groups[1].Value;
                                string itemName = sourceMatch.Groups[2].Value;
                                return $"{schemaName} {itemName}";
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first section header counts; null when the text holds none.
        /// </summary>
        public static string ExtractSectionName(string section)
        {
            var match = sectionNamePattern.Match(section);

            if (!match.Success)
            {
                return null;
            }

            return match.Groups[1].Value;
        }

        public static (string schemaName, string itemName) ExtractSourceDetails(string section)
        {
            var match = sourcePattern.Match(section);

            if (!match.Success)
            {
                return (null, null);
            }

            return (match.Groups[1].Value, match.Groups[2].Value);
        }

        /// <summary>
        /// An iterator, so the regex runs only when the result is enumerated. Names are trimmed;
        /// content is returned as captured.
        /// </summary>
        public static IEnumerable<(string sectionName, string sectionContent)> ExtractSections(string mCode)
        {
            MatchCollection matches = sectionPattern.Matches(mCode);

            foreach (Match match in matches.Cast<Match>())
            {
                if (match.Groups.Count == 3)
                {
                    yield return (
                        match.Groups[1].Value.Trim(),
                        match.Groups[2].Value
                    );
                }
            }
        }

        /// <summary>
        /// Each [name] reference becomes an entry. "SUM('Sales Data'[Amount])" gives table "Sales
        /// Data", column "Amount", not a measure. A bare "[Total]" has no table, so it is marked as
        /// a measure and assigned sourceTable, which also makes IsFromSourceTable true.
        /// "sales[Qty]" with sourceTable "Sales" counts as from the source table because the
        /// comparison ignores case.
        /// </summary>
        public static List<TableColumnReference> ExtractMeasure(string daxMeasure, string sourceTable)
        {
            List<TableColumnReference> result = new List<TableColumnReference>();
            MatchCollection matches = measurePattern.Matches(daxMeasure);
            
            foreach (Match match in matches.Cast<Match>())
            {
                // The quoted form takes precedence; the bare identifier is used only when no
                // quoted table was captured.
                var tableName = string.IsNullOrEmpty(match.Groups[1].Value) ? match.Groups[2].Value : match.Groups[1].Value;
                var columnName = match.Groups[3].Value;
                var isMeasure = string.IsNullOrEmpty(tableName);
                if(isMeasure)
                    tableName = sourceTable;

                var isFromSourceTable = tableName.Equals(sourceTable, StringComparison.OrdinalIgnoreCase);

                if (!string.IsNullOrEmpty(columnName))
                {
                    result.Add(new TableColumnReference
                    {
                        TableName = tableName,
                        ColumnName = columnName,
                        IsMeasure = isMeasure,
                        IsFromSourceTable = isFromSourceTable
                    });
                }

            }

            return result;
        }

        internal static List<int> ExtractDocumentationIdWithSid(string server, DataLineageContext dataLineageContext)
        {
            var match = addressWithSid.Match(server);
            if (match.Success)
            {
                string ipAddress = match.Groups[1].Value;
                string port = match.Groups[2].Value;
                string sid = match.Groups[3].Value;

                return  dataLineageContext.DatabasesList.Where(db => {
                    if(db.Host != null && db.Host.Equals(ipAddress, StringComparison.InvariantCultureIgnoreCase))
                        if (((db.ServiceName?.Equals(sid, StringComparison.InvariantCultureIgnoreCase) == true || db.OracleSid?.Equals(sid, StringComparison.InvariantCultureIgnoreCase) == true) 
                            && db.Port.HasValue && db.Port.ToString().Equals(port, StringComparison.InvariantCultureIgnoreCase)))

                            return true;

                    return false;
                }).Select(doc => doc.DatabaseId).ToList();
            }

            return new List<int>();
        }

        /// <summary>
        /// Returns the text after entity = " up to the next quote, or an empty string rather than
        /// null when absent.
        /// </summary>
        internal static string ExtractTableName(string queryDefinition)
        {
            var match = datasetsTableNameCreatedFromDataflow.Match(queryDefinition);
            if (!match.Success)
                return string.Empty;

            return match.Groups[1].Value;
        }
        
        /// <summary>
        /// Captures from Query=" up to the next double quote, so the script ends at its first
        /// embedded quote.
        /// </summary>
        internal static string ExtractScript(string queryDefinition)
        {
            var match = query.Match(queryDefinition);
            if (!match.Success)
                return string.Empty;

            return match.Groups[1].Value;
        }

        /// <summary>
        /// Lazy matching takes the first bracket pair only: "[a].[b]" yields "a".
        /// </summary>
        internal static string ExtractFirstSquareBrackets(string input)
        {
            var match = firstSquareBrackets.Match(input);
            if (!match.Success)
                return string.Empty;

            return match.Groups[1].Value;
        }

        /// <summary>
        /// Reads the value of the first [Id="..."] selector; empty string when none is present.
        /// </summary>
        internal static string ExtractCubeName(string input)
        {
            var match = ssasCubeName.Match(input);
            if (!match.Success)
                return string.Empty;

            return match.Groups[1].Value;
        }
    }
}
