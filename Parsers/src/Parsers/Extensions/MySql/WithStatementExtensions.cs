using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class WithStatementExtensions
{
    /// <summary>
    /// Returns null, not an empty map, when there is no CTE list.
    /// </summary>
    internal static Dictionary<string, Query> GetCTEData(this MySqlParser.WithStatementContext context)
    {
        if (context?.commonTableExpressions()?.commonTableExpression() is not { } cteContexts)
        {
            return null;
        }

        var result = new Dictionary<string, Query>();

        foreach (var cte in cteContexts)
        {
            // The name of the CTE.
            // This means this: *WITH* yourCTEname AS (...)
            var cteName = cte.cteName?.GetText()?.RemoveWrapping() ?? string.Empty;

            // The content of the CTE
            // This means this: ...AS ( SELECT * FROM olderTable ) *yourCTEname AS (...)*
            var cteBody = cte.dmlStatement()?.selectStatement()?.GetQuery(result) ?? Query.Empty;

            // The column(s) aliases of the CTE
            var uids = cte.declaredNames?.uid() ?? Array.Empty<MySqlParser.UidContext>();

            // Declared names map by position: the j-th name renames the j-th result column. Blank
            // names leave a column as is.
            for (var j = 0; j < uids.Length; j++)
            {
                var alias = uids[j].GetText()?.RemoveWrapping() ?? string.Empty;

                if (!string.IsNullOrEmpty(alias) && j < cteBody.ResultColumns.Count())
                {
                    cteBody.ResultColumns[j].Name = alias; //Rename if alias is provided
                }
            }

            // Result columns reading from an earlier CTE are linked to that CTE's query, one CTE
            // at a time.
            foreach (var table in cteBody.Tables)
            {
                if (result.TryGetValue(table.Identifier.Name, out var cteQuery))
                {
                    var interCteForAssignColumns = new Dictionary<string, Query>
                    {
                        { table.Identifier.Name, cteQuery }
                    };
                    cteBody.ResultColumns.AssignCTE(interCteForAssignColumns);
                }
            }

            // A repeated CTE name is changed first, so Dictionary.Add does not throw on a
            // duplicate key.
            result.ChangeNameIfAlreadyExists(ref cteName);
            result.Add(cteName, cteBody); // Add CTE definition to the list of CTEs
        }

        return result;
    }
}
