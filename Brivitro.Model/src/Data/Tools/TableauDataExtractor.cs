using System.Linq;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.Tools
{
    /// <summary>
    /// Turns a value of Tableau's JSON API into the text stored in a custom field.
    /// </summary>
    public static class TableauDataExtractor
    {
        /// <summary>
        /// Null for a missing or JSON-null token; a scalar gives its text; an array gives its items
        /// joined by separator; an object gives "key&lt;keyValueSeparator&gt;value" pairs joined by
        /// separator. Nested arrays and objects are written the same way.
        /// </summary>
        public static string GetValue(JToken token, string separator = ", ", string keyValueSeparator = ": ")
        {
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return null;
            }
            switch (token)
            {
                case JArray array:
                    return string.Join(separator, array.Select(item => GetValue(item, separator, keyValueSeparator)).Where(text => text != null));
                case JObject jsonObject:
                    return string.Join(separator, jsonObject.Properties()
                        .Select(property => property.Name + keyValueSeparator + GetValue(property.Value, separator, keyValueSeparator)));
                default:
                    return token.ToString();
            }
        }
    }
}
