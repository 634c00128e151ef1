/*
 * Reads the SQL Server product version and splits it into major, minor and build numbers for a
 * DatabaseVersionUpdate.
 */
using Brivitro.Import.Models;
using System;
using Microsoft.Data.SqlClient;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class SsisDatabasesSupport
    {
        public static DatabaseVersionUpdate GetVersion(object connection)
        {
            // Only a SqlConnection is queried. Any other object, or a version whose first three
            // dot-separated parts are not all integers, falls back to version 1.1.1.
            if (connection is SqlConnection conn)
            {
                string verison = GetVersionString(connection);
                var versions = verison?.Split('.') ?? null;
                int major, minor, build;
                // For "15.0.2000.5" the parts give Version 15, Update 0 and Build 2000, and the
                // fourth part is ignored.
                if (versions != null && int.TryParse(versions[0], out major) && int.TryParse(versions[1], out minor) && int.TryParse(versions[2], out build))
                    return new DatabaseVersionUpdate() { Version = major, Update = minor, Build = build };
            }
            return new DatabaseVersionUpdate() { Build = 1, Update = 1, Version = 1 };
        }

        public static string GetVersionString(object connection)
        {
            using (var cmd = CommandsWithTimeout.SqlServer("SELECT SERVERPROPERTY('productversion') AS version", connection))
            {
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Returns the first row's version value, or an empty string when no row is
                    // read.
                    while (reader.Read())
                    {
                        return (reader["version"] as string);
                    }
                    return string.Empty;
                }
            }
        }
    }
}
