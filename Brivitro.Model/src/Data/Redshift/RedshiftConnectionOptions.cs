using System;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.Redshift
{
    /// <summary>
    /// The options of an external schema (SVV_EXTERNAL_SCHEMAS.esoptions, a JSON object): where
    /// the federated database or the Hive metastore behind it is.
    /// </summary>
    public class RedshiftConnectionOptions
    {
        public string Host { get; set; }
        public string Port { get; set; }
        public string Uri { get; set; }
        public string Schema { get; set; }

        /// <summary>
        /// Reads the options; names are compared without regard to case, and Hive metastore
        /// options (HIVE_METASTORE_URI, HIVE_METASTORE_PORT) stand for the URI and port. Empty or
        /// unreadable text gives null.
        /// </summary>
        public static RedshiftConnectionOptions Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }

            JObject options;
            try
            {
                options = JObject.Parse(json);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return null;
            }

            string Get(params string[] names)
            {
                foreach (var name in names)
                {
                    var value = options.GetValue(name, StringComparison.OrdinalIgnoreCase);
                    if (value != null && value.Type != JTokenType.Null)
                    {
                        return value.ToString();
                    }
                }
                return null;
            }

            return new RedshiftConnectionOptions
            {
                Host = Get("HOST"),
                Port = Get("PORT", "HIVE_METASTORE_PORT"),
                Uri = Get("URI", "HIVE_METASTORE_URI"),
                Schema = Get("SCHEMA")
            };
        }
    }
}
