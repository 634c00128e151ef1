/*
 * Pairs a custom field with the text to search for in it, splitting the text into unique words and
 * deciding whether every word must match.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;
using System.Linq;

namespace Brivitro.App.Tools.Search
{
    public class CustomFieldSearchItem
    {
        public CustomFieldRowExtended CustomField { get; set; }
        public string SearchText { get; set; }
        public string[] SearchWords { get; set; }
        public bool RequireAllSearchWords
        {
            get
            {
                // A null CustomField passes a null type to IsOrSearchType.
                return !CustomFieldTypeEnum.IsOrSearchType(CustomField?.Type);
            }
        }

        public CustomFieldSearchItem(CustomFieldRowExtended customField, string searchText)
        {
            CustomField = customField;
            SearchText = searchText;
            // Splits only on spaces and removes duplicates, so "red  blue red" becomes ["red",
            // "blue"]. A null searchText throws here.
            SearchWords = searchText.Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray();
        }
    }
}
