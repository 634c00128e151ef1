/*
 * Collects the parts of a Snowflake set-operator chain. Each part's operator text is recorded, and
 * its right side, whether a bare select or a full query, is parsed with the same CTE data into one
 * flat list of selects. A nested query adds all of its selects, so the two lists need not line up
 * by index.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake;

internal static class SetOperators
{
    internal static (List<string?> UnionDefinitions, List<Select> UnionSelects) GetUnionDataCollection(
        this SnowflakeParser.Set_operatorsContext[]? contexts,
        Dictionary<string, Query>? cteData = null)
    {
        if (contexts is null)
        {
            return (new List<string?>(), new List<Select>());
        }

        // Depth is checked once for the whole chain.
        contexts.FirstOrDefault()?.ThrowIfAboveCallStackCap();

        var unionDefinitions = new List<string?>(contexts.Length);
        var unionSelects = new List<Select>(contexts.Length);

        foreach (var item in contexts)
        {
            var selectContext = item.select_statement();
            var queryContext = item.query_statement();

            // The operator text is recorded before the select is parsed, so it is kept even when
            // the select is skipped.
            unionDefinitions.AddIfNotNull(item.set_operator()?.GetFullText());

            if (selectContext != null)
            {
                var @select = selectContext.GetSelect(cteData);
                if (@select is null)
                {
                    continue;
                }

                unionSelects.Add(@select);
            }

            // A part can hold both a select and a query, and each one present adds its selects.
            if (queryContext != null)
            {
                // Nested queries get the outer CTE data, so CTEs from the enclosing query are
                // resolved inside them.
                var selects = queryContext.GetQuery(cteData)?.Selects;
                if (selects != null && selects.Any())
                {
                    unionSelects.AddRange(selects);
                }
            }
        }

        return (unionDefinitions, unionSelects);
    }
}
