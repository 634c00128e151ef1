/*
 * Reads a Snowflake object reference in a FROM clause either as a derived table (a subquery with
 * its alias) or as a named table with its alias. In both cases the alias is unwrapped, and a
 * missing alias becomes an empty string, never null.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Snowflake;

internal static class ObjectRef
{
    /// <summary>
    /// The query is null when the reference holds no subquery. cteData is passed down so the
    /// subquery can resolve CTEs from the enclosing query.
    /// </summary>
    internal static (string? Alias, Query? Query) GetDerivedTable(this SnowflakeParser.Object_refContext? context,
        Dictionary<string, Query>? cteData)
    {
        var derivedQuery = context?.subquery()?.query_statement()?.GetQuery(cteData);
        var query = derivedQuery;
        var aliasText = context?.as_alias()?.alias()?.GetFullText();
        var alias = aliasText?.RemoveWrapping();
        alias ??= string.Empty;
        return (alias, query);
    }

    internal static Table? GetTable(this SnowflakeParser.Object_refContext? context)
    {
        var identifier = context?.object_name()?.GetObjectIdentifier();
        var objectIdentifier = identifier;
        // A reference without an object name yields no table.
        if (objectIdentifier is null)
        {
            return null;
        }

        var table = Table.New(objectIdentifier);
        var aliasText = context?.as_alias()?.alias()?.GetFullText();
        var alias = aliasText?.RemoveWrapping();
        alias ??= string.Empty;
        table.Alias = alias;
        return table;
    }
}
