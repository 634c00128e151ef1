/*
 * Builds SQL column lists for the hundred custom columns field1 to field100, each joined by a
 * comma and a newline. GetInsertFields yields bracketed names with an optional alias prefix.
 * GetUpdateFields yields assignments whose CASE rule depends on whether the import is a catalog
 * import. A null or blank alias means no prefix.
 */
using System.Collections.Generic;

namespace Brivitro.Import.Tools
{
    internal static class CustomFieldsStatementGenerator
    {
        public static string GetInsertFields(string alias = null)
        {
            var aliasPart = string.IsNullOrWhiteSpace(alias) ? string.Empty : alias + ".";
            var fields = new List<string>();
            for (int i = 1; i <= 100; i++)
            {
                fields.Add($"{aliasPart}[field{i}]");
            }

            return string.Join(",\n", fields);
        }

        public static string GetUpdateFields(string repoTableAlias = null, string importTableAlias = null, bool isCatalogImport = false)
        {
            var repoTableAliasPart = string.IsNullOrWhiteSpace(repoTableAlias) ? string.Empty : repoTableAlias + ".";
            var importTableAliasPart = string.IsNullOrWhiteSpace(importTableAlias) ? string.Empty : importTableAlias + ".";
            var fields = new List<string>();
            for (int i = 1; i <= 100; i++)
            {
                if (isCatalogImport)
                {
                    // For a catalog import, the imported value wins unless it is NULL. For
                    // example, an imported NULL with a repository value 'x' keeps 'x', and an
                    // imported 'y' gives 'y'.
                    fields.Add($"field{i} = CASE WHEN {importTableAliasPart}[field{i}] IS NULL THEN {repoTableAliasPart}[field{i}] ELSE {importTableAliasPart}[field{i}] END");
                }
                else
                {
                    // Otherwise the existing repository value wins, and the imported value fills
                    // in only when the repository value is NULL or an empty string.
                    fields.Add($"field{i} = CASE WHEN {repoTableAliasPart}[field{i}] IS NULL OR {repoTableAliasPart}[field{i}] = '' THEN {importTableAliasPart}[field{i}] ELSE {repoTableAliasPart}[field{i}] END");
                }
            }

            return string.Join(",\n", fields);
        }
    }
}
