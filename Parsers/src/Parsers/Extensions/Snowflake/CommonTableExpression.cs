/*
 * Builds a name-to-query map from the CTEs of a Snowflake WITH clause. Each CTE's query is parsed
 * with the map built so far, so a later CTE can read the ones before it. The query's result
 * columns are then renamed from the optional column list. A repeated name is adjusted before it is
 * inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class CommonTableExpression
    {
        internal static Dictionary<string, Query> GetCteData(this SnowflakeParser.Common_table_expressionContext[] contexts)
        {
            if (contexts is null)
            {
                return new Dictionary<string, Query>();
            }

            // The call stack check runs once, on the first context, before any CTE is parsed.
            CallStackHelper.ThrowIfAboveCallStackCap(contexts.FirstOrDefault());

            var cteData = new Dictionary<string, Query>(contexts.Length);

            foreach (var context in contexts)
            {
                var name = context.id_()?.GetText()?.RemoveWrapping();
                var data = context.query_statement()?.GetQuery(cteData);

                // A CTE without a name or without a parsed query is skipped without error.
                if (!string.IsNullOrEmpty(name) && data is not null)
                {
                    context.AssignColumnAliases(data);
                    // The name is adjusted before Add, because Dictionary.Add would throw on a
                    // duplicate key.
                    cteData.ChangeNameIfAlreadyExists(ref name);
                    cteData.Add(name, data);
                }
            }

            return cteData;
        }

        private static void AssignColumnAliases(this SnowflakeParser.Common_table_expressionContext context, Query data)
        {
            var aliasesContext = context.column_list()?.column_name() ?? Array.Empty<SnowflakeParser.Column_nameContext>();
            // Renames pairwise up to the shorter list and ignores any extra aliases. For example,
            // WITH c(a, b) over three result columns renames the first two and keeps the third.
            // Empty alias text leaves the name as it was.
            for (var i = 0; i < aliasesContext.Length && i < data.ResultColumns.Count(); i++)
            {
                var aliasName = aliasesContext[i]?.GetText()?.RemoveWrapping() ?? string.Empty;
                if (!string.IsNullOrEmpty(aliasName))
                {
                    data.ResultColumns[i].Name = aliasName;
                }
            }
        }
    }
}
