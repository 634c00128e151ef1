/*
 * Converts SqlLanguage values to and from fixed upper-case codes, and to display names.
 * TypeToString and StringToType undo each other for the five named languages. Any other value,
 * including null, maps to "UNKNOWN" or SqlLanguage.Unknown, and GetFriendlyName returns "Unknown"
 * for it.
 */
using System;
using System.Linq;

namespace Parsers.Domain
{
    public class SqlLanguageEnum
    {
        /// <summary>
        /// Every enum member except Unknown, in the order Enum.GetValues returns them, which is
        /// sorted by underlying value.
        /// </summary>
        public static readonly SqlLanguage[] KnownLanguages = Enum.GetValues(typeof(SqlLanguage))
            .Cast<SqlLanguage>()
            .Where(x => x != SqlLanguage.Unknown)
            .ToArray();


        public static string TypeToString(SqlLanguage? objectType)
        {
            switch (objectType)
            {
                case SqlLanguage.TSql: return "TSQL";
                case SqlLanguage.PlSql: return "PLSQL";
                case SqlLanguage.MySql: return "MYSQL";
                case SqlLanguage.PostgreSql: return "POSTGRESQL";
                case SqlLanguage.Snowflake: return "SNOWFLAKE";
            }

            return "UNKNOWN";
        }

        public static SqlLanguage StringToType(string objectTypeString)
        {
            // Matching is exact and case-sensitive, so "tsql" or " TSQL" gives Unknown. A null
            // string matches no case and also gives Unknown.
            switch (objectTypeString)
            {
                case "TSQL": return SqlLanguage.TSql;
                case "PLSQL": return SqlLanguage.PlSql;
                case "MYSQL": return SqlLanguage.MySql;
                case "POSTGRESQL": return SqlLanguage.PostgreSql;
                case "SNOWFLAKE": return SqlLanguage.Snowflake;
            }

            return SqlLanguage.Unknown;
        }

        public static string GetFriendlyName(SqlLanguage? objectType)
        {
            switch (objectType)
            {
                case SqlLanguage.TSql: return "T-SQL (Transact-SQL)";
                case SqlLanguage.PlSql: return "PL/SQL (Procedural Language for SQL)";
                case SqlLanguage.MySql: return "MySQL";
                case SqlLanguage.PostgreSql: return "PostgreSQL";
                case SqlLanguage.Snowflake: return "Snowflake";
            }

            return "Unknown";
        }
    }
}
