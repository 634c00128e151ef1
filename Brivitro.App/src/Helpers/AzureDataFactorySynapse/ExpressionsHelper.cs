using Brivitro.Model.Data.DataLineage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse
{
    public static class ExpressionsHelper
    {
        /// <summary>
        /// Lazily takes the text between the first ':' and the next ','. For example
        /// "tcp:myserver,1433" gives "myserver".
        /// </summary>
        private static readonly Regex regex = new Regex("(?<=:).+?(?=,)");
        private const string SNOWFLAKE_PREFIX = "jdbc:snowflake:";

        /// <summary>
        /// The properties may be a plain value, a dictionary or a JObject with a "value" entry.
        /// Anything else falls back to ToString, and null gives an empty string.
        /// </summary>
        public static string GetPropertyValueFromDatasetProperties(object properties)
        {
            if (properties == null)
            {
                return string.Empty;
            }
            
            if (properties is Dictionary<string, object> dict)
            {
                if (dict.ContainsKey("value") && dict["value"] is string)
                {
                    return (string)dict["value"];
                }
            } 
            else if (properties is Newtonsoft.Json.Linq.JObject jObj)
            {
                if (jObj.ContainsKey("value"))
                {
                    // Value<string> throws when "value" holds an object or array. In that case the
                    // whole JObject is serialised instead.
                    try
                    {
                        return jObj.Value<string>("value");
                    }
                    catch 
                    { 
                    }
                }
            }
            
            return properties.ToString();
        }

        public static string GetHostname(string hostname)
        {
            if(string.IsNullOrWhiteSpace(hostname))
            {
                return hostname;
            }

            // Without a colon followed later by a comma, the input is returned unchanged.
            Match match = regex.Match(hostname);

            if(!match.Success)
            {
                return hostname;
            }

            return match.Value;
        }

        /// <summary>Parses the provided connection string to extract the hostname and database name.</summary>
        /// <remarks>
        /// https://docs.snowflake.com/en/developer-guide/jdbc/jdbc-configure
        /// </remarks>
        /// <returns>A <seealso cref="ConnectionDetails"/> object containing the extracted information.
        /// Returns <see langword="null"/> if <paramref name="connectionString"/> is invalid.</returns>
        public static ConnectionDetails ExtractSnowflakeConnectionDetails(string connectionString)
        {
            try
            {
                if (string.IsNullOrEmpty(connectionString)) return null;

                // JDBC URL format: jdbc:snowflake://host:port/?db=database
                // Start index for extracting part between 'jdbc:snowflake:' and '?'
                int startIndex = connectionString.IndexOf(SNOWFLAKE_PREFIX);
                // The prefix match is case-sensitive.
                if (startIndex == -1) return null;

                // End index is the position of the next '?' character
                int hostEndIndex = connectionString.IndexOf('?', startIndex);
                // A '?' must follow a non-empty host part, since the database is read only from
                // the query.
                if (hostEndIndex == -1 || startIndex + SNOWFLAKE_PREFIX.Length >= hostEndIndex) return null;

                // Slashes are stripped, so "//acct.snowflakecomputing.com:443/" becomes
                // "acct.snowflakecomputing.com:443". Any port stays in the host.
                string hostname = connectionString
                    .Substring(startIndex + SNOWFLAKE_PREFIX.Length, hostEndIndex - (startIndex + SNOWFLAKE_PREFIX.Length))
                    .Replace("/", "");

                string[] keyValuePairs = connectionString.Substring(hostEndIndex + 1).Split('&', StringSplitOptions.RemoveEmptyEntries);
                // A key without '=' maps to an empty value. A repeated key makes ToDictionary
                // throw, and the catch turns that into null. Only the lower-case key "db" is
                // recognised.
                Dictionary<string, string> parameters = keyValuePairs.Select(part => part.Split('=')).ToDictionary(split => split[0], split => split.Length > 1 ? split[1] : "");

                if (parameters.ContainsKey("db"))
                {
                    return new ConnectionDetails()
                    {
                        DatabaseName = parameters["db"],
                        Host = hostname
                    };
                }
                return null;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Checks if a string contains Azure Data Factory dynamic content expression.
        /// </summary>
        /// <param name="value">Value to check</param>
        public static bool ContainsExpression(string value)
        {
            // Check if the string starts with the expression syntax
            return !string.IsNullOrWhiteSpace(value) && (value.StartsWith("@{") || value.StartsWith("@"));
        }
    }
}
