using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Parsers.Domain;
using System.Linq;

namespace Brivitro.App.Data.Redash.RedashHelpers;

public static class LinkedTablesHelper
{
    private const int MAX_DEPTH = 128;

    /// <summary>
    /// Walks the column's lineage: true if the table name matches a table the column reads from
    /// directly or through any source column, compared case-insensitively.
    /// </summary>
    public static bool IsMatchingTable(TableObject table, Column column, int iteration = 0)
    {
        // Check if absolute name matches
        if (column.Source.TableRefs != null && column.Source.TableRefs.Any(tableRef => string.Equals(table.Name, tableRef.Identifier?.Name, System.StringComparison.OrdinalIgnoreCase)))
        {
            return true;
        }
        // Return false if there are no source columns or max recursion depth is reached
        if (column.Source.Columns.IsNullOrEmpty() || iteration == MAX_DEPTH)
        {
            return false;
        }

        // Check if any of the source columns reference a matching table
        return column.Source.Columns.Any(columnRef => IsMatchingTable(table, columnRef, iteration + 1));
    }
    /// <summary>
    /// Same walk as IsMatchingTable, but compares the documented column name with each source
    /// column's name up the chain.
    /// </summary>
    public static bool IsMatchingColumn(ColumnObject column, Column sourceColumn, int iteration = 0)
    {
        if (string.Equals(column.Name, sourceColumn.Name, System.StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        if (sourceColumn.Source.Columns.IsNullOrEmpty() || iteration == MAX_DEPTH)
        {
            return false;
        }

        return sourceColumn.Source.Columns.Any(columnRef => IsMatchingColumn(column, columnRef, iteration + 1));
    }
}
