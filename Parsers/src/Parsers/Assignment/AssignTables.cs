/*
 * Links columns to the tables they come from, with an optional updating table as explicit target
 * or fallback. Assign walks the column tree and sends each leaf to one of two paths. The qualified
 * path checks the updating table's name and alias before looking up the other tables. The
 * unqualified path unwraps stars or tries every table. References are appended to the column's
 * Source.TableRefs, so an unqualified column can end up with several candidate tables.
 */
using System;
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Extensions;
using Parsers.Helpers;

namespace Parsers.Assignment;

internal class AssignTables
{
    internal void Assign(IEnumerable<Column> columns, ICollection<Table> tables, Table updatingTable)
    {
        CallStackHelper.ThrowIfAboveCallStackCap();

        if (columns == null)
        {
            return;
        }

        // Work goes on with no tables as long as an updating table exists, since columns can still
        // be bound to it.
        if (tables == null || tables.Count == 0)
        {
            if (updatingTable == null)
            {
                return;
            }
        }

        foreach (var column in columns)
        {
            if (column == null || column.IsNotAssignable)
            {
                continue;
            }

            if (column.CanHaveSourceColumns)
            {
                Assign(column.Source.Columns, tables, updatingTable);
            }
            else if (column.WasAssignedAlready && !column.HasStarWithUnknownContentAsSource())
            {
                // Assigned columns are revisited only when they still rest on a star whose
                // contents are unknown.
                continue;
            }
            else
            {
                if (column.HasEmptyTableReferences)
                {
                    AssignTablesWithoutReference(column, tables, updatingTable);
                }
                else
                {
                    AssignTableWithDirectReference(column, tables, updatingTable);
                }
            }
        }
    }

    private void AssignTableWithDirectReference(Column column, ICollection<Table> tables, Table updatingTable)
    {
        if (TryAssignUpdatingTableByReference(column, updatingTable))
        {
            return;
        }

        var tableFound = tables.FindByNameOrAlias(column.Source.ObjectIdentifier);

        column.AssignTable(tableFound);
    }

    private void AssignTablesWithoutReference(Column column, ICollection<Table> tables, Table updatingTable)
    {
        if (column.IsStar)
        {
            column.UnwrapStarColumn(tables ?? Array.Empty<Table>());
            return;
        }

        AssignEachTableBasedOnType(column, tables);

        // The updating table is applied here only when it is absent from tables; if it is in the
        // list, the loop above has already handled it.
        if (tables == null || !tables.Contains(updatingTable))
        {
            column.SetTableRefsToUpdatingTable(updatingTable);
        }
    }

    private void AssignEachTableBasedOnType(Column column, ICollection<Table> tables)
    {
        foreach (var table in tables ?? Array.Empty<Table>())
        {
            if (table is Subquery subquery)
            {
                var subqueryColumns = column.AssignSubquery(subquery);

                // An empty result from AssignSubquery stops the scan, so tables after that
                // subquery are neither added nor tried.
                if (subqueryColumns.Count == 0)
                {
                    break;
                }
            }
            else
            {
                column.Source.TableRefs.Add(table);
            }
        }
    }

    private bool TryAssignUpdatingTableByReference(Column column, Table updatingTable)
    {
        // Matches the qualifier against the updating table's name or alias, ignoring case; a null
        // updating table compares against null and never matches.
        if ((column.Source.ObjectIdentifier.Equals(updatingTable?.Identifier.Name,
                 StringComparison.OrdinalIgnoreCase) ||
             column.Source.ObjectIdentifier.Equals(updatingTable?.Alias,
                 StringComparison.OrdinalIgnoreCase)))
        {
            column.Source.TableRefs.Add(updatingTable);

            return true;
        }

        return false;
    }
}
