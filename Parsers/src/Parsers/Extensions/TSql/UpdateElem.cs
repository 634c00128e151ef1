/*
 * Lazily turns each SET element of a T-SQL UPDATE into a target/source column pair. References are
 * resolved against the FROM tables, the target table and the CTEs.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql
{
    internal static class UpdateElem
    {
        internal static IEnumerable<UpdateColumn<Column, Column>> GetUpdateColumns(this IEnumerable<TSqlParser.Update_elemContext> contexts,
            List<Table> tableSources, Table updatingTable, Dictionary<string, Query> cteData)
        {
            // A null sequence yields nothing. Because of yield, none of this body runs until the
            // result is enumerated.
            if (contexts is null)
            {
                yield break;
            }

            foreach (var ctx in contexts)
            {
                // Either side is null when the element lacks a column name or an expression; the
                // pair is still passed on for reference resolution.
                var target = ctx.full_column_name()?.GetColumn();
                var source = ctx.expression()?.GetColumn();

                var columns = (target, source)
                    .AssignColumnsReferences(
                        tableSources: tableSources,
                        updatingTable: updatingTable,
                        cteData: cteData);

                yield return columns;
            }
        }
    }
}
