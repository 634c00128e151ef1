/*
 * Resolves columns against subqueries in a data source, linking each column to the subquery result
 * columns it reads from. Assign walks the column tree. For each leaf it picks a table either by
 * the column's qualifier or by trying every table. AssignColumnToTable then takes star columns
 * wholesale and hands named columns to TryAssignSubColumn, which searches result columns and
 * recurses through star and computed results. Matches are recorded by appending to the column's
 * Source.Columns, and the columns left unmatched are returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions;
using Parsers.Helpers;

namespace Parsers.Assignment;

internal class AssignSubqueries
{
    /// <summary>
    /// Returns the leaf columns no subquery resolved, plus unqualified star columns. Columns that
    /// have source columns are flattened by recursion, so nested unresolved leaves land in the same
    /// list.
    /// </summary>
    internal List<Column> Assign(ICollection<Column> columns, List<Table> dataSource)
    {
        CallStackHelper.ThrowIfAboveCallStackCap();

        // With no tables to search nothing can be resolved, so the input is handed back as it is.
        if (dataSource is not {Count: > 0})
        {
            return columns as List<Column>;
        }

        var result = new List<Column>(columns.Count);

        foreach (var column in columns)
        {
            if (column == null || column.IsNotAssignable)
            {
                continue;
            }

            if (column.CanHaveSourceColumns)
            {
                result.AddRangeIfNotNull(Assign(column.Source.Columns, dataSource));
            }
            else if (column.WasAssignedAlready || column.HasReferenceToCteMisinterpretedAsTable(dataSource))
            {
                // Already linked columns, and columns whose reference is a CTE taken for a table,
                // are left out of the result entirely.
                continue;
            }
            else
            {
                bool wasAssigned;

                // Without a qualifier every table is tried; a star column is kept in the result
                // even when it was expanded.
                if (string.IsNullOrEmpty(column.Source.ObjectIdentifier))
                {
                    wasAssigned = AssignWithoutDirectReference(column, dataSource);

                    if (column.IsStar)
                    {
                        result.Add(column);
                    }
                }
                else
                {
                    wasAssigned = AssignWithDirectReference(column, dataSource);
                }

                if (!wasAssigned)
                {
                    result.Add(column);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Handles a subquery whose only result column is a star. It first tries to match through that
    /// star's computed result columns, and if none match it links the column to the star's own
    /// sources that carry table references. subStars is evaluated lazily, at the AddRange after the
    /// failed match.
    /// </summary>
    private static bool TryAssignStarColumn(ICollection<Column> subqueryColumns, Column column)
    {
        var subStars = subqueryColumns.ElementAt(0).Source.Columns
            .Where(c => c.IsStar && c.Source.TableRefs.Count != 0);
        
        if (TryAssignSubColumn(subqueryColumns.ElementAt(0).Source.Columns.Where(c => c.IsResult && c.Source.Columns.Count > 0).ToList(), column))
        {
            return true;
        }
        
        column.Source.Columns.AddRange(subStars);
        
        return false;
    }

    internal static bool TryAssignSubColumn(ICollection<Column> subqueryColumns, Column column)
    {
        CallStackHelper.ThrowIfAboveCallStackCap();

        if (subqueryColumns == null)
        {
            return false;
        }

        if (subqueryColumns.Count == 1 && subqueryColumns.ElementAt(0).IsStar)
        {
            return TryAssignStarColumn(subqueryColumns, column);
        }

        var subColumn = subqueryColumns
            .FirstOrDefault(c => c.Name.Equals(column.Name, StringComparison.OrdinalIgnoreCase));

        // A name match counts only if the result column has no alias or its alias equals the name
        // exactly, which is case-sensitive, unlike the case-insensitive name lookup above.
        if (subColumn != null && (string.IsNullOrEmpty(subColumn.Alias) || subColumn.Alias.Equals(column.Name)))
        {
            column.Source.Columns.Add(subColumn); // Assign subcolumn
            return true;
        }

        // Fallback: every star result column is added as a possible source without ending the
        // search, and each computed result is followed through its first source column only; the
        // first successful recursive match wins.
        foreach (var assignable in subqueryColumns)
        {
            if (assignable.IsStar)
            {
                column.Source.Columns.Add(assignable);
            }

            if (assignable.IsResult && assignable.Source.Columns.Count > 0)
            {
                var wasAssigned =
                    TryAssignSubColumn(new List<Column>(1) {assignable.Source.Columns[0]}, column);

                if (wasAssigned)
                {
                    return wasAssigned;
                }
            }
        }

        return false;
    }

    private static bool AssignWithoutDirectReference(Column column, List<Table> tables)
    {
        // XOR over all tables is true only when an odd number of subqueries accept the column. One
        // match gives true; two give true ^ true = false, so Assign returns the column as
        // unresolved even though both subqueries recorded it.
        return tables.Aggregate(false, (current, potentialTable) => current ^ AssignColumnToTable(column, potentialTable));
    }

    private static bool AssignWithDirectReference(Column column, List<Table> tables)
    {
        var table = tables.FindByNameOrAlias(column.Source.ObjectIdentifier);
        return AssignColumnToTable(column, table);
    }

    private static bool AssignColumnToTable(Column column, Table table)
    {
        // Only subqueries carry result columns to match; plain tables and a failed lookup (null)
        // give false.
        if (table is not Subquery subquery)
        {
            return false;
        }

        // A star takes every result column of the subquery, then drops any that reference a table
        // with this subquery's own name, compared without regard to case.
        if (column.IsStar)
        {
            column.Source.Columns.AddRangeIfNotNull(subquery.Query.ResultColumns);
            column.Source.Columns.RemoveAll(c => 
                c.Source.TableRefs.Any(t => t.Identifier.Name.Equals(table.Identifier.Name, StringComparison.OrdinalIgnoreCase)));
            return true;
        }


        return TryAssignSubColumn(subquery.Query.ResultColumns, column);

    }
}
