/*
 * Builds bracket-quoted SQL Server object names of one, two or three parts, escaping each part so
 * that a closing bracket inside a name cannot end its quoted part early.
 */
using System;

namespace Brivitro.DataSources.DbConnection.SqlServer.Commands;

public static class SqlServerCommandsHelper
{
    public static string GetObjectName(string objectSchema, string objectName)
    {
        if (!string.IsNullOrEmpty(objectSchema))
        {
            return $"[{EscapeIdentifier(objectSchema)}].[{EscapeIdentifier(objectName)}]";
        }

        return "[" + EscapeIdentifier(objectName) + "]";
    }

    public static string GetObjectName(string objectDatabase, string objectSchema, string objectName)
    {
        if (!string.IsNullOrEmpty(objectSchema))
        {
            // The database part is used only when a schema is also given; with an empty schema,
            // the database is dropped and only the bare name is returned.
            if (!string.IsNullOrEmpty(objectDatabase))
            {
                return $"[{EscapeIdentifier(objectDatabase)}].[{EscapeIdentifier(objectSchema)}].[{EscapeIdentifier(objectName)}]";
            }
            return $"[{EscapeIdentifier(objectSchema)}].[{EscapeIdentifier(objectName)}]";
        }

        return "[" + EscapeIdentifier(objectName) + "]";
    }

    private static string EscapeIdentifier(string identifier)
    {
        // Doubling turns "a]b" into "a]]b", so GetObjectName("dbo", "a]b") gives "[dbo].[a]]b]". A
        // null identifier stays null, and the callers then render it as an empty part such as
        // "[]".
        return identifier?.Replace("]", "]]");
    }
}
