/*
 * Holds a merge source that is either an aliased query or a plain table. ToSource builds a Source
 * from the query's result columns and tables when an alias is present, and from the table
 * otherwise.
 */
using Parsers.Domain.Statements;

#nullable enable

namespace Parsers.Domain;

internal class MergeSource
{
    internal string? Alias { get; }

    internal Query? Query { get; }

    internal Table? Table { get; }

    internal MergeSource(string? alias, Query query)
    {
        Alias = alias;
        Query = query;
    }

    internal MergeSource(Table table)
    {
        Alias = null;
        Table = table;
    }

    internal Source ToSource()
    {
        if (!string.IsNullOrEmpty(Alias))
        {
            return new Source()
            {
                Columns = Query!.ResultColumns,
                TableRefs = Query.Tables
            };
        }

        return Source.WithTable(Table);
    }
}
