/*
 * Builds a Select from one MySQL query specification: columns come from the select list, and
 * tables and joins come from the FROM clause. Each column is then linked to the derived tables,
 * CTEs or tables it may come from. GetSelect is the main path and narrows the CTEs down to those
 * the tables or columns actually use. GetUnionSelect builds UNION branches and links columns
 * against the whole CTE dictionary it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql
{
    internal static class QuerySpecification
    {
        /// <summary>
        /// Returns Select.Empty for a null context. cteData may be null when no WITH clause is in
        /// scope.
        /// </summary>
        internal static Select GetSelect(this MySqlParser.QuerySpecificationContext queryContext, Dictionary<string, Query> cteData = null)
        {
            if (queryContext is null)
            {
                return Select.Empty;
            }

            Helpers.CallStackHelper.ThrowIfAboveCallStackCap(queryContext);

            MySqlParser.QuerySpecificationContext context = queryContext.UnpackRecursion<MySqlParser.QuerySpecificationContext>();

            var derivedQueriesData = context.fromClause()?.GetDerivedTablesData(cteData);
            var fullTables = context.fromClause()?.GetTables();
            var columns = context.selectElements()?.selectElement()?.GetColumns()?.ToList();
            var columnsWithDerived = columns.AssignDerivedTables(derivedQueriesData);
            // This runs on the table list before CTE names are stripped from it two lines below,
            // so references to CTEs are still there to match against.
            var cteUsedInSelect = cteData?.GetOnlyUsedCTEs(fullTables, columns)?.ToList();
            var columnsWithCTE = columnsWithDerived.AssignCTE(cteUsedInSelect);
            fullTables = fullTables?.GetTablesWithoutCTEs(cteData);
            columnsWithCTE.AssignTables(fullTables);
            var joins = context.fromClause()?.GetJoins()?.ToList();
            joins?.AssignTablesToSources(fullTables, DerivedTable.ToList(derivedQueriesData));

            return Select.New(columns, fullTables, joins, context.GetFullText(), context.GetPosition());
        }

        /// <summary>
        /// Unlike GetSelect, this does no null or depth check, keeps CTE references in the table
        /// list, and links columns against every CTE passed in.
        /// </summary>
        internal static Select GetUnionSelect(this MySqlParser.QuerySpecificationContext context, Dictionary<string, Query> cteQueries)
        {
            var derivedQueriesData = context.fromClause()?.GetDerivedTablesData(cteQueries);
            var columns = context.selectElements()?.selectElement()?.GetColumns()?.ToList();
            var fullTables = context.fromClause()?.GetTables();

            columns.AssignDerivedTables(derivedQueriesData).AssignCTE(cteQueries).AssignTables(fullTables);
            columns.AssignTables(fullTables);

            var joins = context.fromClause()?.GetJoins()?.ToList();
            joins?.AssignTablesToSources(fullTables, DerivedTable.ToList(derivedQueriesData));

            return Select.New(columns, fullTables, joins, context.GetFullText(), context.GetPosition());
        }
    }
}
