/*
 * Walks the source tree of a join column to collect join conditions. It recurses into expression
 * columns and pairs the reference columns found at each level.
 */
using Parsers.Domain;
using Parsers.Helpers;
using Parsers.Domain.Statements;
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions;

internal static class JoinAlgorithms
{
    internal static List<JoinCondition> GetJoinConditions(this Column column)
    {
        var joinConditions = new List<JoinCondition>();
        column.GetJoinConditions(joinConditions);

        return joinConditions;
    }

    private static void GetJoinConditions(this Column column, List<JoinCondition> joinConditions)
    {
        CallStackHelper.ThrowIfAboveCallStackCap();
        List<Column> references = new(2);

        foreach (var sourceColumn in column.Source.Columns)
        {
            // join sources are expected to be either a single reference or two references joined by an expression
            if (sourceColumn.IsReference)
            {
                // Example: sources [a, b] give the condition (a, b), and [a] gives (a, null). With
                // three or more sources, the method returns at the first reference and adds
                // nothing for this level. Conditions from expressions visited earlier remain.
                if (column.Source.Columns.Count > 2) { return; }

                references.Add(sourceColumn);
            }
            if (sourceColumn.IsExpression)
            {
                sourceColumn.GetJoinConditions(joinConditions);
            }
        }

        if (references.Count is 0) { return; }

        joinConditions.Add(new(references[0], references.ElementAtOrDefault(1)));
    }
}
