using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.LinkedSources
{
    /// <summary>
    /// A connection property of a linked source. The repository keeps a source's properties as one
    /// JSON object whose members are the properties in order (see ToJson and FromJson).
    /// </summary>
    public class ConnectionDetailRowBase : IConnectionDetailRow
    {
        public string Property { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Another row of the same list with the same property name; set by the list's validation.
        /// </summary>
        public IConnectionDetailRow DuplicateRow { get; set; }

        /// <summary>
        /// Writes the rows as one JSON object; null for null or no rows. Rows without a property name
        /// are left out, and of two rows with one name the later one wins.
        /// </summary>
        public static string ToJson(IEnumerable<IConnectionDetailRow> rows)
        {
            if (rows == null)
            {
                return null;
            }
            var json = new JObject();
            foreach (IConnectionDetailRow row in rows.Where(row => !string.IsNullOrEmpty(row?.Property)))
            {
                json[row.Property] = row.Value;
            }
            return json.Count == 0 ? null : json.ToString(Formatting.None);
        }

        /// <summary>
        /// Reads the members of a JSON object as rows; nested objects and arrays become their JSON
        /// text. Empty or null text gives no rows.
        /// </summary>
        public static IEnumerable<IConnectionDetailRow> FromJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return Enumerable.Empty<IConnectionDetailRow>();
            }
            return JObject.Parse(json).Properties()
                .Select(property => (IConnectionDetailRow)new ConnectionDetailRowBase
                {
                    Property = property.Name,
                    Value = property.Value.Type == JTokenType.Null
                        ? null
                        : property.Value is JValue value ? value.ToString(System.Globalization.CultureInfo.InvariantCulture) : property.Value.ToString(Formatting.None)
                })
                .ToList();
        }
    }
}
