/*
 * Builds the union branches that follow a main query, returning the set-operator keywords and one
 * Select per branch, all resolved against the given CTE map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.PlSql;

internal static class SubqueryOperationPart
{
    internal static (string[] unionTypes, List<Select> unionSelects)
        GetUnionsData(this IList<PlSqlParser.Subquery_operation_partContext> contextCollection, Dictionary<string, Query> cteDefinedEarlier = null)
    {
        if (contextCollection == null)
            return ([], new List<Select>(0));

        // Union chains can nest selects, so depth is checked using the first branch.
        CallStackHelper.ThrowIfAboveCallStackCap(contextCollection.FirstOrDefault());
        
        var keywords = new string[contextCollection.Count];
        var unionsQueries = new List<Select>(contextCollection.Count);

        for (var i = 0; i < contextCollection.Count; i++)
        {
            var unionQuery = contextCollection[i].GetFirstDescendant<PlSqlParser.Query_blockContext>().GetMainSelect(cteDefinedEarlier);
            // A branch with no main select adds nothing and leaves its slot in keywords null, so
            // the list can be shorter than the array.
            if (unionQuery == null)
                continue;

            // A branch with no union type gets an empty keyword.
            var unionTypeKeyword = contextCollection[i].unionType()?.GetFullText() ?? String.Empty;
            
            keywords[i] = unionTypeKeyword;
            unionsQueries.Add(unionQuery);
        }

        return (keywords, unionsQueries);
    }
}
