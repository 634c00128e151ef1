/*
 * Builds a Conditional from an IF statement. The IF branch, each ELSIF in order and the ELSE
 * branch each become an Alternative, and the ELSE branch has no condition text. A conditional node
 * without an IF statement gives null.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class ConditionalStatement
{
    internal static Conditional? GetConditional(this PlSqlParser.ConditionalContext ctx)
    {
        var ifStatement = ctx.if_statement();
        if (ifStatement == null)
        {
            return null;
        }

        var position = ctx.GetPosition();
        var formattedText = ctx.GetFullText();
        var conditionText = ifStatement.condition().GetFullText();
        var elseIfStatements = ifStatement.elsif_part() ?? [];
        var elseStatement = ifStatement.else_part();

        // Capacity is one per ELSIF, one for ELSE if present and one for IF; two ELSIFs plus an
        // ELSE give 4.
        var alternatives = new List<Alternative>(elseIfStatements.Length + (elseStatement != null ? 1 : 0) + 1);
        alternatives.AddIfNotNull(
            ifStatement.seq_of_statements().GetAlternative(conditionText));

        foreach (var elseIf in elseIfStatements)
        {
            var elsifCondition = elseIf.condition().GetFullText();

            // A branch without a statement sequence is dropped, so the list can be shorter than
            // its capacity.
            alternatives.AddIfNotNull(
                elseIf.seq_of_statements()?.GetAlternative(elsifCondition));
        }

        alternatives.AddIfNotNull(
            elseStatement?.seq_of_statements()?.GetAlternative());

        return new Conditional(position, formattedText, alternatives);
    }
}
