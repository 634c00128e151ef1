using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Brivitro.Model.Data.Search
{
    /// <summary>
    /// One object or element found by the repository search, with the fields the words were found in.
    /// </summary>
    public class SearchResultItem
    {
        /// <summary>
        /// Whether a word was found in a field and whether all the words were.
        /// </summary>
        public class FoundItem
        {
            public bool IsFound { get; set; }
            public bool AreAllWordsFound { get; set; }

            public FoundItem()
            {
            }

            public FoundItem(bool isFound)
            {
                IsFound = isFound;
            }
        }

        /// <summary>
        /// The same for a custom field, named by its field name.
        /// </summary>
        public class FoundCustomFieldItem : FoundItem
        {
            public string FieldName { get; set; }
            /// <summary>
            /// The field is searched with OR: one of its words is enough.
            /// </summary>
            public bool OrTypeFound { get; set; }

            public FoundCustomFieldItem(string fieldName, bool isFound) : base(isFound)
            {
                FieldName = fieldName;
            }
        }

        public int? DocumentationId { get; set; }
        public int? ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }

        public FoundItem FoundInName { get; set; } = new FoundItem();
        public FoundItem FoundInTitle { get; set; } = new FoundItem();
        public FoundItem FoundInDescription { get; set; } = new FoundItem();
        public FoundItem FoundInDefinition { get; set; } = new FoundItem();
        /// <summary>
        /// Custom fields searched with the common words, in the order of the searched fields.
        /// </summary>
        public List<FoundCustomFieldItem> FoundInCustomFields { get; } = new List<FoundCustomFieldItem>();
        /// <summary>
        /// Custom fields searched with their own words, in the order of the searched fields.
        /// </summary>
        public List<FoundCustomFieldItem> FoundInSpecificCustomFields { get; } = new List<FoundCustomFieldItem>();

        /// <summary>
        /// All words were found in at least one field, and every specific custom field matched.
        /// </summary>
        public bool IsAllFoundInAnyFieldAndAllSpecificCustomField =>
            (FoundInName.AreAllWordsFound || FoundInTitle.AreAllWordsFound || FoundInDescription.AreAllWordsFound
                || FoundInDefinition.AreAllWordsFound || FoundInCustomFields.Any(x => x.AreAllWordsFound))
            && FoundInSpecificCustomFields.All(x => x.AreAllWordsFound);

        /// <summary>
        /// One item per row of a search query. The custom field hits are read from the columns named
        /// by getCustomFieldResultName; with isCommonWordsSearch they go to FoundInCustomFields,
        /// otherwise to FoundInSpecificCustomFields.
        /// </summary>
        public static IEnumerable<SearchResultItem> GetItems(DataTable table, List<CustomFieldSearchItem> customFieldSearchItems,
            Func<string, string> getCustomFieldResultName, bool isCommonWordsSearch)
        {
            List<SearchResultItem> items = new List<SearchResultItem>();
            if (table == null)
            {
                return items;
            }

            foreach (DataRow row in table.Rows)
            {
                SearchResultItem item = new SearchResultItem
                {
                    DocumentationId = GetValue<int?>(row, "documentation_id"),
                    ObjectId = GetValue<int?>(row, "object_id"),
                    ObjectType = GetValue<string>(row, "object_type"),
                    ElementId = GetValue<int?>(row, "element_id"),
                    ElementType = GetValue<string>(row, "element_type"),
                    FoundInName = new FoundItem(IsFound(row, "found_in_name")),
                    FoundInTitle = new FoundItem(IsFound(row, "found_in_title")),
                    FoundInDescription = new FoundItem(IsFound(row, "found_in_description")),
                    FoundInDefinition = new FoundItem(IsFound(row, "found_in_definition"))
                };

                foreach (CustomFieldSearchItem customFieldSearchItem in customFieldSearchItems ?? new List<CustomFieldSearchItem>())
                {
                    FoundCustomFieldItem found = new FoundCustomFieldItem(customFieldSearchItem.CustomField,
                        IsFound(row, getCustomFieldResultName(customFieldSearchItem.CustomField)));
                    (isCommonWordsSearch ? item.FoundInCustomFields : item.FoundInSpecificCustomFields).Add(found);
                }

                items.Add(item);
            }

            return items;
        }

        private static bool IsFound(DataRow row, string columnName)
        {
            if (!row.Table.Columns.Contains(columnName) || row[columnName] is DBNull)
            {
                return false;
            }
            return Convert.ToInt32(row[columnName]) == 1;
        }

        private static T GetValue<T>(DataRow row, string columnName)
        {
            if (!row.Table.Columns.Contains(columnName) || row[columnName] is DBNull)
            {
                return default;
            }
            Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(row[columnName], targetType);
        }
    }
}
