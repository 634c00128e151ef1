/*
 * Wraps a table introduced inside parsed SQL (declared, created, or filled by SELECT INTO) and
 * collects column-level lineage for it. Each constructor copies the table's columns into wrappers.
 * InsertLineageToDeclaration then records, for each target column, which inflow columns feed it,
 * and merges into an existing entry when the same outflow is seen again. When no target columns
 * are given, or DataFlowHelper.AreStarry accepts them, new columns and lineage entries are created
 * from the found columns' names instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Brivitro.App.UserControls.DataLineage;

public class DeclarationWithLineage
{
    public List<PartialLineage> Lineage { get; } = [];

    public List<DeclaredColumnWrapper> Columns { get; } = [];

    public DeclarationWithLineage(DeclareTable declaredTable)
    {
        Table = declaredTable?.Table;
        Columns = Table.Columns.Select(x => new DeclaredColumnWrapper(x)).ToList();
    }

    public DeclarationWithLineage(CreateTable createTable)
    {
        Table = createTable?.CreatedTable;
        Columns = Table.Columns.Select(x => new DeclaredColumnWrapper(x)).ToList();
    }

    public DeclarationWithLineage(SelectInto selectInto)
    {
        // Only the first INTO target is wrapped.
        Table = selectInto.IntoCollection?.FirstOrDefault();
        Columns = Table.Columns.Select(x => new DeclaredColumnWrapper(x)).ToList();
    }
    
    private Table Table { get; init; }
    public string Name => Table?.Identifier?.Name;

    /// <summary>
    /// A declared table is not a documented object, so it has no object id.
    /// </summary>
    public int? Id => null;

    public void AddColumn(string columnName)
    {
        Columns.Add(new DeclaredColumnWrapper(columnName));
    }

    /// <summary>
    /// Both lists are paired by position: with 3 outflow and 3 found columns, found[0] feeds
    /// outflow[0], and so on. If the counts differ and the outflow list is non-empty and not
    /// starry, nothing is recorded.
    /// </summary>
    public void InsertLineageToDeclaration(List<DeclaredColumnWrapper> outflowColumnsForInsert, List<PartialLineage> foundColumns)
    {
        if (foundColumns.Count == outflowColumnsForInsert.Count)
        {
            for (int i = 0; i < foundColumns.Count; i++)
            {
                var lineageForColumn = Lineage.FirstOrDefault(x => x.Outflow == outflowColumnsForInsert[i]);
                if (lineageForColumn != null)
                {
                    // Repeated inserts into the same target column append their inflows to one
                    // entry instead of adding a second lineage entry.
                    lineageForColumn.InflowColumnObjects.AddRange(foundColumns[i].InflowColumnObjects);
                }
                else
                {
                    var lin = new PartialLineage(foundColumns[i].InflowColumnObjects, outflowColumnsForInsert[i]);
                    Lineage.Add(lin);
                }
            }
        }
        else if(outflowColumnsForInsert.IsNullOrEmpty() || DataFlowHelper.AreStarry(outflowColumnsForInsert.Select(x => x.Column)))
        {
            // Here, entries are always appended and never merged, and each found column also
            // becomes a new declared column. For example, 2 found columns add 2 lineage entries
            // and 2 columns.
            for (int i = 0; i < foundColumns.Count; i++)
            {
                var lin = new PartialLineage(foundColumns[i].InflowColumnObjects, (foundColumns[i].Name));
                Lineage.Add(lin);
                AddColumn(foundColumns[i].Name);
            }
        }
    }
}
