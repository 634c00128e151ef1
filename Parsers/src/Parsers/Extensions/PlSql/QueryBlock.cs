/*
 * Converts a PL/SQL query block into a domain Select. Both entry points check the call-stack cap
 * and collect columns, tables and joins through GetSelectData. They then let SelectData resolve
 * references against the CTE dictionary and build the Select from the block's text and position.
 * On missing input GetMainSelect returns Select.Empty, while GetSelect returns null. GetSelect
 * also adds the tables of an enclosing update context before resolution.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Internal;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.PlSql
{
    internal static class QueryBlock
    {
        internal static Select GetMainSelect(this PlSqlParser.Query_blockContext context,
            Dictionary<string, Query>? cteData = null)
        {
            if (context == null)
                return Select.Empty;

            // Query blocks can nest, so each call checks the call-stack depth before it descends
            // further.
            CallStackHelper.ThrowIfAboveCallStackCap(context);

            SelectData? data = context.GetSelectData(cteData);
            if (data == null)
                return Select.Empty;

            // AssignData runs only after the columns, tables and joins of the block have all been
            // collected.
            data.AssignData(cteData);

            return Select.New(data.Columns, data.Tables, data.Joins, context.GetFullText(), context.GetPosition());
        }

        internal static Select? GetSelect(this PlSqlParser.Query_blockContext context,
            Dictionary<string, Query>? cteData,
            List<Table> tablesUpdateContext)
        {
            if (context == null)
                return null;

            CallStackHelper.ThrowIfAboveCallStackCap(context);

            // Null arguments are replaced with empty containers so the later steps never receive
            // null.
            if (tablesUpdateContext == null)
                tablesUpdateContext = new List<Table>(0);

            if (cteData == null)
                cteData = new Dictionary<string, Query>(0);

            SelectData? data = context.GetSelectData(cteData);
            if (data == null)
                return null;

            // The surrounding update's tables are added before AssignData, so this block's columns
            // can also be resolved against them.
            data.Tables.AddRangeIfNotNull(tablesUpdateContext);

            data.AssignData(cteData);

            return Select.New(data.Columns, data.Tables, data.Joins, context.GetFullText(), context.GetPosition());
        }

        private static SelectData? GetSelectData(this PlSqlParser.Query_blockContext context, Dictionary<string, Query>? cteData)
        {
            if (context == null)
                return null;

            // The FROM clause is optional; without it, all three tuple items are passed to
            // SelectData as null.
            var fromData = context.from_clause()?.GetFromData(cteData);

            return new SelectData(
                    context.GetEveryChildExcept<PlSqlParser.Select_list_elementsContext, PlSqlParser.SubqueryContext, PlSqlParser.From_clauseContext>()
                        .GetColumns(),
                    fromData?.Item1, fromData?.Item2, fromData?.Item3);
        }
    }
}
