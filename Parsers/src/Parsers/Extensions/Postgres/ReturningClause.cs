/*
 * Turns a RETURNING clause parse node into an Output. Each target in the returned list becomes a
 * column bound to the statement's source table. Each table reference in the clause becomes a
 * target table.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Extensions.Postgres;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class ReturningClause
{
    internal static Output GetReturn(this Returning_clauseContext context, Table sourceTable)
    {
        if (context == null)
        {
            // A missing clause yields null even though the return type is non-nullable, so callers
            // must check the result before using it.
            return null!;
        }

        var outputs = GetColumns(context);
        // Columns are bound to the table the statement changes before being packaged with the
        // target tables.
        outputs.AssignTables(sourceTable);
        var targetTables = GetTargets(context);

        return new Output(outputs, targetTables);
    }

    private static IList<Column> GetColumns(this Returning_clauseContext context)
    {
        // A clause with no target list gives an empty array, so the loop is skipped and an empty
        // list is returned.
        var targetList = context.target_list()?.target_el() ?? [];
        var columns = new List<Column>(targetList.Length);

        foreach(var target in targetList)
        {
            var column = target.GetColumn();

            columns.AddIfNotNull(column);
        }

        return columns;
    }

    private static IList<Table> GetTargets(this Returning_clauseContext context)
    {
        var tablesContexts = context.table_ref() ?? [];
        var tables = new List<Table>(tablesContexts.Length);

        foreach(var tableContext in tablesContexts)
        {
            // A table reference with no table instance produces null here and is passed on to
            // AddIfNotNull.
            var table = tableContext.table_instance()?.GetTable();

            tables.AddIfNotNull(table);
        }

        return tables;
    }
}
