/*
 * Models a query as its result columns, set operators, SELECT parts, CTE definitions and the
 * tables those parts read. Tables is filled once in the constructor by flattening the tables of
 * every Select. GetTables instead reads the current Selects on each enumeration, so the two can
 * differ.
 */
using System;
using System.Collections.Generic;
using Parsers.Extensions;

namespace Parsers.Domain.Statements;

public class Query : IStatement
{
    public Position Position { get; }
    public string Body { get; }
    public List<Column> ResultColumns;
    public readonly string[] SetOperations;
    public readonly List<Select> Selects;
    public readonly Dictionary<string, Query> CTEs;
    public List<Table> Tables;

    internal Query(List<Column> resultColumns, string[] setOperations, List<Select> selects,
        Dictionary<string, Query> ctes, string body, Position position)
    {
        ResultColumns = resultColumns ?? new List<Column>(0);
        SetOperations = setOperations ?? Array.Empty<string>();
        Selects = selects;
        CTEs = ctes;
        // selects must not be null. The capacity of two tables per select is only a starting size.
        Tables = new List<Table>(selects.Count * 2);
        foreach (var select in selects)
        {
            Tables.AddRange(select.Tables);
        }
        Body = body;
        Position = position;
    }

    internal Query()
    {
        ResultColumns = new List<Column>(0);
        SetOperations = Array.Empty<string>();
        Selects = new List<Select>(0);
        CTEs = new Dictionary<string, Query>(0);
        Tables = new List<Table>(0);
    }

    /// <summary>
    /// One instance is shared by every user of Query.Empty, so its lists are the same objects for
    /// all of them.
    /// </summary>
    internal static readonly Query Empty = new();

    public override string ToString() => $"QUERY ; {Position}";

    internal static Query FromCopiedTable(Table table)
    {
        // A star column over the copied table makes this query select every column of it. Selects
        // stays empty, so GetTables yields nothing while Tables holds the one table.
        var resultColumns = new List<Column>(1) { Column.NewStar(table) };
        return new Query
        {
            Tables = new List<Table>(1) { table },
            ResultColumns = resultColumns.IntoResultColumns()
        };
    }

    public IEnumerable<Table> GetTables()
    {
        foreach (var select in Selects)
        {
            foreach (var table in select.Tables)
            {
                yield return table;
            }
        }
    }

    internal void AssignCtesDefinedEarlier(Dictionary<string, Query> ctesDefinedEarlier)
    {
        // Example: for Tables a, b, a where a was defined earlier as a CTE, the map holds a once
        // and b is skipped.
        var cteUsedInThisQuery = new Dictionary<string, Query>();
        foreach (Table table in Tables)
        {
            if (ctesDefinedEarlier.TryGetValue(table.Identifier.Name, out var foundCte))
            {
                if (!cteUsedInThisQuery.ContainsKey(table.Identifier.Name))
                {
                    cteUsedInThisQuery.Add(table.Identifier.Name, foundCte);
                }
            }
        }

        ResultColumns.AssignCTE(cteUsedInThisQuery);
    }
}
