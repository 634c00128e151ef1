/*
 * Builds an Update from a T-SQL UPDATE statement. The FROM tables and CTEs are read first because
 * both are needed to resolve the target table. The target is in turn needed to resolve each SET
 * column and the OUTPUT clause, so the order of these calls matters. Returns null when there is no
 * statement or no resolvable target.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Helpers;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql
{
    internal static class UpdateDml
    {
        internal static Update GetUpdate(this TSqlParser.UpdateDmlContext ctx)
        {
            var context = ctx?.update_statement();
            if (context is null)
            {
                return null;
            }

            // tables and cteData are null when the statement has no FROM or WITH part.
            var tables = context.table_sources()?.GetTables();
            var cteData = context.with_expression()?.GetCTEData();
            var updatingTable = context.GetUpdatingTable(tables, cteData);
            if (updatingTable is null)
            {
                return null;
            }

            // ToList forces the lazy GetUpdateColumns enumeration to run here.
            var columns = context
                .update_elem()
                .GetUpdateColumns(tables, updatingTable, cteData)
                .ToList();

            var output = context
                .output_clause()
                ?.GetOutput(updatingTable, tables);

            // A missing WITH gives an empty CTE map instead of null, and exactly one updated table
            // is recorded.
            return new Update(
                cte: cteData ?? new Dictionary<string, Query>(0),
                updatedTables: new List<Table>(1) { updatingTable },
                updatedColumns: columns,
                output: output,
                position: ctx.GetPosition(),
                body: ctx.GetFullText());
        }

        private static Table GetUpdatingTable(this TSqlParser.Update_statementContext ctx,
            ICollection<Table> tableSources, Dictionary<string, Query> cteData)
        {
            var context = ctx.ddl_object()?.full_table_name();
            if (context is null)
            {
                return null;
            }

            var tableToUpdate = context.GetTable();
            // A target written only as an alias, such as UPDATE t ... FROM orders t, is resolved
            // against the FROM tables; the ref argument may be replaced.
            tableSources.SetTableIfDefinedOnlyByAlias(ref tableToUpdate);
            // The target is then checked against the CTEs, after alias resolution.
            tableToUpdate.ConsiderCteAsUpdatingTable(cteData);

            return tableToUpdate;
        }
    }
}
