/*
 * Flattens a MySQL UNION chain into two lists: select parts and union keywords. GetUnionsData
 * reads each union context through GetUnionData and binds CTE references in its columns. It then
 * recurses into nested union statements, appending the current entry before the nested ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Helpers;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class UnionStatementExtensions
{
    internal static (IEnumerable<string> Types, IList<Select> Selects) GetUnionsData(this MySqlParser.UnionStatementContext[] unionContexts,
        Dictionary<string, Query> cteQueries = null)
    {
        if (unionContexts == null || unionContexts.Length == 0)
        {
            return (Enumerable.Empty<string>(), new List<Select>());
        }
        
        CallStackHelper.ThrowIfAboveCallStackCap(unionContexts.FirstOrDefault());
        
        var selects = new List<Select>(unionContexts.Length);
        var types = new List<string>(unionContexts.Length);
        
        foreach (var context in unionContexts)
        {
            var unionContext = context.UnpackRecursion();
            var currentUnionData = unionContext.GetUnionData(cteQueries);
            currentUnionData.Selects.Columns.AssignCTE(cteQueries);
            // Only this level receives cteQueries; the recursive call passes none, so nested
            // selects are not bound to CTEs here.
            var nestedUnionData = unionContext.GetEveryChildExcept<MySqlParser.UnionStatementContext, MySqlParser.QuerySpecificationContext>()
                .ToArray().GetUnionsData();
            
            selects.AddIfNotNull(currentUnionData.Selects);
            selects.AddRangeIfNotNull(nestedUnionData.Selects);
            types.AddIfNotNull(currentUnionData.Type);
            types.AddRangeIfNotNull(nestedUnionData.Types);
        }
        return (types, selects);
    }

    private static (string Type, Select Selects) GetUnionData(this MySqlParser.UnionStatementContext context,
        Dictionary<string, Query> cteDefinedEarlier = null)
    {
        if (context == null)
        {
            return (string.Empty, Select.Empty);
        }

        var queryExpression = context.queryExpression();
        // The query specification comes from the query expression when one is present, otherwise
        // from the context itself; if neither yields one, an empty pair is returned.
        var querySpecification = queryExpression == null 
            ? context.querySpecification().UnpackRecursion()
            : queryExpression.querySpecification().UnpackRecursion();
        
        if (querySpecification == null)
        {
            return (string.Empty, Select.Empty);
        }

        // A missing union type clause becomes an empty string, not null.
        var unionType = context.unionType()?.GetFullText() ?? string.Empty;
        var selects = querySpecification.GetUnionSelect(cteDefinedEarlier);
        
        return (unionType, selects);
    }
}
