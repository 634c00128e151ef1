/*
 * Runs a word search over documentation objects and elements, then merges and filters the hits.
 * Search splits the text into distinct words and queries each one across all standard and custom
 * fields through WordInAll. It then queries each word of each specific custom field against that
 * field alone. The rows from every query are grouped per element, and each found flag becomes an
 * all-words-found flag by counting rows. The SQL fragment builders produce the per-field columns
 * and conditions that WordInAll splices into its command, and their column names must match
 * GetCustomFieldResultName so the results can be read back.
 */
using Brivitro.Data.Base.Interfaces.Select.Search;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Helpers.Extensions.SQL;
using Brivitro.Model.Data.Search;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using Environment = System.Environment;

namespace Brivitro.Data.Sql.Base.Commands.Select.Search
{
    public class SearchCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, ISearchCommands
        where ConnectionType : DbConnection, new()
    {
        public SearchCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Search")
        {
        }

        public List<SearchResultItem> Search(
            List<int> documentations, List<int> domains, List<string> searchInTypes, List<CustomFieldSearchItem> allCustomFields, string words, List<CustomFieldSearchItem> customFieldSearchItems)
        {
            // Escaping is applied once to the whole text before it is split, so every common word
            // already carries the escaping from EscapeSearchWordsWildcards when it reaches the
            // LIKE conditions.
            words = EscapeSearchWordsWildcards(words);

            var searchResults = new List<SearchResultItem>();
            // Words of two characters or fewer are dropped and duplicates removed, longest first;
            // for example "the data model data" yields model, data, the, so three queries run and
            // wordsCount is 3.
            var commonWords = words.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                .Where(x => x.Length > 2)
                .Distinct().OrderByDescending(x => x.Length)
                .ToList();
            int wordsCount = commonWords.Count;
            // Expected number of specific-field hits: an OR-type field counts once, and any other
            // field counts its number of words; e.g. an OR field with three words plus a plain
            // field with two words gives 1 + 2 = 3.
            int wordsCountForSpecificCustomFieldsWithOrTypes = customFieldSearchItems?.Sum(
                x => CustomFieldTypeEnum.IsOrSearchType(x?.CustomFieldType) ? 1 : x?.SearchWords?.Length ?? 0) ?? 0;
            foreach (var word in commonWords)
            {
                // Each common word is searched in all fields, with every custom field as an extra
                // column and customFieldsOnly false.
                searchResults.AddRange(SearchResultItem.GetItems(
                    WordInAll(word, documentations, domains, searchInTypes, allCustomFields, false),
                    allCustomFields,
                    GetCustomFieldResultName,
                    true));
            }

            // A null list of specific custom fields is treated as an empty one, as the sum above
            // does.
            customFieldSearchItems = customFieldSearchItems ?? new List<CustomFieldSearchItem>();
            foreach (var item in customFieldSearchItems)
            {
                // Each specific field is searched on its own, word by word, with a one-field list
                // and customFieldsOnly true, so its hits stay apart from the common-word hits.
                var item2 = new List<CustomFieldSearchItem>() { item };
                var inOrSearch = item.SearchWords;
                if (inOrSearch != null)
                {
                    foreach (var word in item.SearchWords)
                    {
                        searchResults.AddRange(SearchResultItem.GetItems(
                            WordInAll(EscapeSearchWordsWildcards(word), documentations, domains, searchInTypes, item2, true), item2, GetCustomFieldResultName, false));
                    }
                }
            }

            // Maps field name to type for the OR check below; Add throws if two specific items
            // share the same field name.
            var cfNameTypeDict = new Dictionary<string, CustomFieldTypeEnum.CustomFieldType?>();
            foreach (var item in customFieldSearchItems)
            {
                cfNameTypeDict.Add(item.CustomField, item.CustomFieldType);
            }

            // Rows for the same element, one per word query, are merged into the first row of the
            // group. A field counts as all-found when the number of rows flagging it equals
            // wordsCount; e.g. with three words and the name found in two rows, the name is not
            // all-found.
            searchResults = searchResults
                .GroupBy(x => new { x.ObjectType, x.ElementType, x.DocumentationId, x.ObjectId, x.ElementId })
                .Select(x =>
                {
                    var item = x.First();
                    item.FoundInName.AreAllWordsFound = x.Where(y => y.FoundInName.IsFound).Count() == wordsCount;
                    item.FoundInTitle.AreAllWordsFound = x.Where(y => y.FoundInTitle.IsFound).Count() == wordsCount;
                    item.FoundInDescription.AreAllWordsFound = x.Where(y => y.FoundInDescription.IsFound).Count() == wordsCount;
                    item.FoundInDefinition.AreAllWordsFound = x.Where(y => y.FoundInDefinition.IsFound).Count() == wordsCount;
                    for (int i = 0; i < item.FoundInCustomFields.Count; i++)
                    {
                        // The length check skips rows whose custom field list is shorter than
                        // index i, such as rows built from a one-field specific search.
                        item.FoundInCustomFields[i].AreAllWordsFound = x.Sum(y => y.FoundInCustomFields.Count > i && y.FoundInCustomFields[i].IsFound ? 1 : 0) == wordsCount;
                    }

                    for (int i = 0; i < customFieldSearchItems.Count(); i++)
                    {
                        // Pads the list with not-found entries so that index i exists for every
                        // specific field, in the order of customFieldSearchItems.
                        if (item.FoundInSpecificCustomFields.Count <= i)
                        {
                            item.FoundInSpecificCustomFields.Add(new SearchResultItem.FoundCustomFieldItem(customFieldSearchItems[i].CustomField, false));
                        }

                        var fc = item.FoundInSpecificCustomFields[i];
                        // Counts found specific-field entries over all rows of the group and all
                        // specific fields, and compares the total with the expected count computed
                        // at the start.
                        fc.AreAllWordsFound = x.Sum(y => y.FoundInSpecificCustomFields.Where(z => z.IsFound)?.Count() ?? 0) == wordsCountForSpecificCustomFieldsWithOrTypes;
                        // A null field type falls back to the enum default before the OR check.
                        fc.OrTypeFound = CustomFieldTypeEnum.IsOrSearchType(cfNameTypeDict[fc.FieldName].GetValueOrDefault());
                    }

                    return item;
                })
                .ToList();

            // Only elements that pass the combined all-found check are returned.
            searchResults = searchResults.Where(x => x.IsAllFoundInAnyFieldAndAllSpecificCustomField).Select(x => x).ToList();

            return searchResults;
        }

        /// <summary>
        /// Builds one extra result column and one extra OR condition per custom field, then runs
        /// the command for this method with the filters substituted as text.
        /// </summary>
        private DataTable WordInAll(string word, IEnumerable<int> documentationsIds, IEnumerable<int> domainsIds, IEnumerable<string> typesList, List<CustomFieldSearchItem> customFieldSearchItems, bool customFieldsOnly, DbTransaction transaction = null)
        {
            var columns = new StringBuilder();
            if (customFieldSearchItems != null && customFieldSearchItems.Count > 0)
            {
                foreach (CustomFieldSearchItem item in customFieldSearchItems)
                {
                    // Each column starts with a comma so it follows the fixed select list.
                    string select = GetCustomFieldSelectPartForCommonWord(item.CustomField, item.IsUserType);
                    string columnsString = "," + select;
                    columns.AppendLine(columnsString);
                }
            }

            var conditions = new StringBuilder();
            if (customFieldSearchItems != null && customFieldSearchItems.Count > 0)
            {
                foreach (CustomFieldSearchItem item in customFieldSearchItems)
                {
                    string like = GetCustomFieldLikePartForCommonWord(item.CustomField, item.IsUserType);
                    string conditionsString = " OR " + like;
                    conditions.AppendLine(conditionsString);
                }
            }

            // Null or empty documentation and domain lists become the literal NULL, and other
            // lists become comma-joined ids. Types are quoted one by one with inner quotes
            // doubled, e.g. a and b'c give 'a','b''c'. typesList must not be null, since Select is
            // called on it.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("word", word)
                .AddParameter("custom_fields_only", customFieldsOnly)
                .AddCustomParameter("DOCUMENTATIONS", documentationsIds != null && documentationsIds.Count() > 0 ? string.Join(",", documentationsIds) : "NULL")
                .AddCustomParameter("DOMAINS", domainsIds != null && domainsIds.Count() > 0 ? string.Join(",", domainsIds) : "NULL")
                .AddCustomParameter("TYPES", "'" + string.Join("','", typesList.Select(EscapeStringLiteral)) + "'")
                .AddCustomParameter("CUSTOM_FIELDS_COLUMNS", columns.ToString())
                .AddCustomParameter("CUSTOM_FIELDS_CONDITION", conditions.ToString())
                .Execute();
        }

        /// <summary>
        /// This name is both the alias of the generated column and the name GetItems uses to read
        /// it, so the two must stay in step; e.g. Owner gives found_in_Owner.
        /// </summary>
        public string GetCustomFieldResultName(string fieldName)
        {
            return "found_in_" + fieldName;
        }

        /// <summary>
        /// Wraps the match condition in a CASE so each row carries 1 or 0 per custom field, under
        /// the bracket-escaped result name.
        /// </summary>
        public string GetCustomFieldSelectPartForCommonWord(string fieldName, bool isUserTypeField)
        {
            string like = GetCustomFieldLikePartForCommonWord(fieldName, isUserTypeField);
            return
$@"       CASE{Environment.NewLine
           }           WHEN {like}{Environment.NewLine
           }           THEN 1{Environment.NewLine
           }           ELSE 0{Environment.NewLine
           }       END AS [{EscapeBracketIdentifier(GetCustomFieldResultName(fieldName))}]";
        }

        /// <summary>
        /// For ordinary fields, a row matches when the lowercased field value contains the
        /// lowercased word, with backslash as the LIKE escape. User-type fields need a
        /// case-insensitive exact match. Field names are bracket-escaped, so a]b becomes [a]]b].
        /// </summary>
        public string GetCustomFieldLikePartForCommonWord(string fieldName, bool isUserTypeField)
        {
            if (!isUserTypeField)
                return "LOWER([current].[" + EscapeBracketIdentifier(fieldName) + "]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\\'";
            else
                return "LOWER([current].[" + EscapeBracketIdentifier(fieldName) + "]) = LOWER(@word)";
        }

        /// <summary>
        /// Doubles closing brackets so a name cannot end the bracketed identifier early; null stays
        /// null.
        /// </summary>
        private static string EscapeBracketIdentifier(string name)
        {
            return name?.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal; null stays null.
        /// </summary>
        private static string EscapeStringLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Virtual, so a derived class can apply its own escaping.
        /// </summary>
        public virtual string EscapeSearchWordsWildcards(string words)
        {
            return words.EscapeSearchWordsWildcardsForDbParameter();
        }
    }
}
