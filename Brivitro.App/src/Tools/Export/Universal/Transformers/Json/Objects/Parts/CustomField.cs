using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// The value of one custom field of an exported object.
    /// </summary>
    public class CustomField
    {
        [JsonProperty("value")]
        public string Value { get; }

        [JsonProperty("type")]
        public string Type { get; }

        public CustomField(ICustomField customField)
        {
            Value = customField?.Value;
            Type = customField?.Type?.ToString();
        }

        /// <summary>
        /// A field counts as filled when its value is not blank.
        /// </summary>
        public static bool HasValue(ICustomField customField)
        {
            return !string.IsNullOrWhiteSpace(customField?.Value);
        }

        /// <summary>
        /// The names of the custom fields that are filled in at least one of the items, each once,
        /// in the order they first appear; null when there are no items.
        /// </summary>
        public static List<string> GetUniqueNamesWithValue<T>(IEnumerable<T> items, System.Func<T, IEnumerable<ICustomField>> getCustomFields)
        {
            if (items == null)
            {
                return null;
            }

            return items
                .SelectMany(item => getCustomFields(item) ?? Enumerable.Empty<ICustomField>())
                .Where(HasValue)
                .Select(customField => customField.Name)
                .Distinct()
                .ToList();
        }
    }
}
