/*
 * Represents a derived table, a named query used as a table, as a Subquery. An instance can come
 * from a name and query, or from columns wrapped into a query that has only result columns. It can
 * also come from a name-to-query dictionary or from a nullable tuple.
 */
using Parsers.Domain.Statements;
using Parsers.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace Parsers.Domain;

internal class DerivedTable : Subquery
{
    internal DerivedTable(string name, Query query)
    {
        Identifier = new ObjectIdentifier(name);
        Query = query;

        Subtype = "DERIVED_TABLE";
    }

    internal DerivedTable(ICollection<Column> columns, string name, string? alias)
    {
        Alias = alias;
        Identifier = new ObjectIdentifier(name);
        Query = new Query() { ResultColumns = columns.IntoResultColumns() };
    }

    /// <summary>
    /// A null dictionary gives an empty list; otherwise the list is sized to the entry count and
    /// holds one table per entry.
    /// </summary>
    internal static List<DerivedTable> ToList(Dictionary<string, Query>? derivedTables)
    {
        if (derivedTables is null)
        {
            return [];
        }

        List<DerivedTable> tables = new(derivedTables.Count);
        tables.AddRange(derivedTables.Select(dt => new DerivedTable(dt.Key, dt.Value)));

        return tables;
    }

    /// <summary>
    /// A null name becomes empty and a null query becomes Query.Empty, so both parts are always
    /// present.
    /// </summary>
    internal static DerivedTable FromTuple((string? Name, Query? Query) derivedTable)
    {
        return new DerivedTable(derivedTable.Name ?? string.Empty, derivedTable.Query ?? Query.Empty);
    }
}
