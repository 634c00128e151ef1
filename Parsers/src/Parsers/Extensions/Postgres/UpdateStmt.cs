/*
 * Builds a domain Update from a PostgreSQL UPDATE statement. CTEs from the WITH clause are read
 * first and passed to each later step. Plain and derived tables from FROM are merged into one
 * source list, and the target table is resolved against that list before the SET columns and
 * RETURNING output are computed from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class UpdateStmt
{
    internal static Domain.Statements.Update GetUpdate(this UpdatestmtContext context)
    {
        if (context is null)
        {
            return null;
        }

        var cteData = context.opt_with_clause()?.with_clause()?.GetCteData();
        var tableSources = context.from_clause()?.GetTables() ?? Array.Empty<Table>();

        var derivedTableSources = context.from_clause()?.GetDerivedTables(cteData).ConvertToSubqueries()
                                  ?? Array.Empty<DerivedTable>();
        // Derived tables join the plain ones so that target resolution and SET handling see both.
        tableSources.AddRangeIfNotNull(derivedTableSources);

        var updatingTable = context.GetUpdatingTable(tableSources, cteData);

        IEnumerable<UpdateColumn<Column, Column>> updSetCollSet = context.set_clause_list()
            ?.set_clause()
            ?.GetUpdatedColumns(updatingTable, tableSources, cteData);
        var output = context.returning_clause()?.GetReturn(updatingTable);

        return new Domain.Statements.Update(cteData, [updatingTable], updSetCollSet?.ToList(), output, context.GetPosition(),
            context.GetFullText());
    }

    private static Table GetUpdatingTable(
        this UpdatestmtContext context,
        ICollection<Table> tableSources,
        Dictionary<string, Query> cteData)
    {
        var relationExpr = context.relation_expr_opt_alias();
        var qualifiedName = relationExpr.GetFirstDescendant<Qualified_nameContext>();

        var tableName = qualifiedName.GetTableName();
        var tableSchema = qualifiedName.GetTableSchema();
        // Without an alias, the alias is an empty string rather than null.
        var alias = relationExpr.colid()?.GetText().RemoveWrapping() ?? string.Empty;

        var updatingTable = Table.New(tableName, alias, tableSchema);
        // Called by ref, so the table may be swapped for a source entry before the CTE check runs
        // on it; the CTE step must therefore come after this call.
        tableSources.SetTableIfDefinedOnlyByAlias(ref updatingTable);
        updatingTable.ConsiderCteAsUpdatingTable(cteData);

        return updatingTable;
    }
}
