/*
 * Converts a PL/SQL CASE statement into a Conditional whose alternatives hold each WHEN branch's
 * statements, with the ELSE branch added last under a null condition. GetCase picks the simple or
 * the searched form. The simple form builds each condition by joining the case variable, " = " and
 * the WHEN expression, while the searched form uses the WHEN expression as it stands.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;
using static PlSqlParser;
using static Parsers.Extensions.PlSql.SequenceOfStatements;

namespace Parsers.Extensions.PlSql;

internal static class Case
{
    /// <summary>
    /// Joins the case variable to each WHEN value, so CASE x WHEN 1 yields the condition text "x =
    /// 1".
    /// </summary>
    private const string SimpleCaseOperator = " = ";

    internal static Conditional GetCase(this CaseContext ctx)
    {
        var @case = ctx.case_statement();
        if (@case is null)
        {
            return null;
        }

        // The simple form is tested first. A node with neither form yields null, as does a missing
        // case_statement.
        return @case.simple_case_statement() switch
        {
            not null => @case.ProcessSimpleCaseWhen(),
            _ => @case.searched_case_statement() switch
            {
                not null => @case.ProcessSearchedCaseWhen(),
                _ => null
            }
        };
    }

    private static Conditional ProcessSimpleCaseWhen(this Case_statementContext ctx)
    {
        var position = ctx.GetPosition();
        var text = ctx.GetFullText();
        var simpleCaseStatement = ctx.simple_case_statement();
        var simpleCaseBase = simpleCaseStatement.case_var.GetFullText() + SimpleCaseOperator;
        var simpleWhenParts = simpleCaseStatement.simple_case_when_part();
        var elsePart = simpleCaseStatement.case_else_part();

        if (simpleWhenParts is null)
        {
            return null;
        }

        // Capacity is one slot per WHEN part plus one when an ELSE part is present.
        var alternatives =
            new List<Alternative>(simpleWhenParts.Length + (elsePart is not null ? 1 : 0));

        foreach (var whenPart in simpleWhenParts)
        {
            var cutOff = simpleCaseBase + whenPart.GetFirstDescendant<ExpressionContext>()?.GetFullText();

            // A WHEN part without a statement sequence yields null here instead of throwing.
            alternatives.AddIfNotNull(whenPart.seq_of_statements()?.GetAlternative(cutOff));
        }

        alternatives.AddIfNotNull(elsePart?.seq_of_statements()?.GetAlternative(null));

        return new Conditional(position, text, alternatives);
    }

    private static Conditional ProcessSearchedCaseWhen(this Case_statementContext ctx)
    {
        var position = ctx.GetPosition();
        var text = ctx.GetFullText();
        var searchedCaseStatement = ctx.searched_case_statement();
        var whenParts = searchedCaseStatement.searched_case_when_part();
        var elsePart = searchedCaseStatement.case_else_part();

        if (whenParts is null)
        {
            return null;
        }

        var alternatives =
            new List<Alternative>(whenParts.Length + (elsePart is not null ? 1 : 0));

        foreach (var whenPart in whenParts)
        {
            alternatives.AddIfNotNull(whenPart.seq_of_statements()?.GetAlternative(whenPart
                .GetFirstDescendant<ExpressionContext>()?.GetFullText()));
        }

        alternatives.AddIfNotNull(elsePart?.seq_of_statements()?.GetAlternative(null));

        return new Conditional(position, text, alternatives);
    }
}
