/*
 * Turns a database type and its SSL setting into "YES" or "NO". SQL Server is the exception: its
 * raw value is passed through unchanged. A null type, or any type not listed, gives "NO".
 */
using Brivitro.Shared.Enums;
using System;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Import.Tools.SSL
{
    public class SSLTypeHelper
    {
        public static string GetSelectedSSLType(DatabaseType? databaseType, string sslTypeValue, SSLSettings settings)
        {
            if (databaseType != null)
                switch (databaseType)
                {
                    // Snowflake ignores sslTypeValue and counts SSL as on whenever a settings
                    // object is supplied.
                    case DatabaseType.Snowflake:
                        {
                            if (settings != null)
                                return "YES";
                            else
                                return "NO";
                        }
                    case DatabaseType.PostgreSql:
                    case DatabaseType.Databricks_SQL:
                    case DatabaseType.GreenplumPostgreSQL:
                        {
                            // Convert.ToBoolean accepts "true" or "false" in any letter case and
                            // gives false for a null string. It throws FormatException for any
                            // other text.
                            if (Convert.ToBoolean(sslTypeValue) == false)
                                return "NO";
                            else
                                return "YES";
                        }
                    case DatabaseType.SqlServer:
                        {
                            // Returned as is, so callers may get null or text other than YES or
                            // NO.
                            return sslTypeValue;
                        }
                    default:
                        return "NO";
                }
            else
                return "NO";
        }
    }
}
