using System.Linq;
using Newtonsoft.Json.Linq;

namespace Brivitro.TableauConnector
{
    /// <summary>
    /// Turns a JSON value of the Metadata API into the text stored in a custom field.
    /// </summary>
    public static class TableauDataExtractor
    {
        /// <summary>
        /// A missing or null value gives null; a scalar gives its text; an array gives its items'
        /// texts joined by separator; an object gives "key: value" pairs joined by separator, e.g.
        /// {"a":1,"b":"x"} gives "a: 1, b: x".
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
                    return string.Join(separator, array.Select(item => GetValue(item, separator, keyValueSeparator)).Where(item => item != null));
                case JObject obj:
                    return string.Join(separator, obj.Properties()
                        .Select(property => property.Name + keyValueSeparator + GetValue(property.Value, separator, keyValueSeparator)));
                default:
                    return token.Type == JTokenType.Date
                        ? ((JValue)token).ToString(System.Globalization.CultureInfo.InvariantCulture)
                        : token.ToString();
            }
        }
    }
}
