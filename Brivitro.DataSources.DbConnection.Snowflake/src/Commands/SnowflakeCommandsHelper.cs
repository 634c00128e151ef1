/*
 * Builds double-quoted, dot-separated Snowflake object names from optional database and schema
 * parts and an object name, escaping each part before it is quoted. A null or empty part is left
 * out, and the three-part overload also drops the database whenever the schema is missing.
 */
using System;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands
{
    public static class SnowflakeCommandsHelper
    {
        public static string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
            {
                return $"\"{EscapeIdentifier(objectSchema)}\".\"{EscapeIdentifier(objectName)}\"";
            }
            else
            {
                return "\"" + EscapeIdentifier(objectName) + "\"";
            }
        }

        public static string GetObjectName(string objectDatabase, string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
            {
                if (!string.IsNullOrEmpty(objectDatabase))
                {
                    return $"\"{EscapeIdentifier(objectDatabase)}\".\"{EscapeIdentifier(objectSchema)}\".\"{EscapeIdentifier(objectName)}\"";
                }
                else
                {
                    return $"\"{EscapeIdentifier(objectSchema)}\".\"{EscapeIdentifier(objectName)}\"";
                }
            }
            else
            {
                return "\"" + EscapeIdentifier(objectName) + "\"";
            }
        }

        private static string EscapeIdentifier(string identifier)
        {
            // Doubling quotes keeps a part inside its delimiters: for example, a"b becomes a""b,
            // which Snowflake reads as one literal quote.
            return identifier?.Replace("\"", "\"\"");
        }
    }
}
