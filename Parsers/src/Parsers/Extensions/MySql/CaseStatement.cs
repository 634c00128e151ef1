/*
 * Turns a MySQL CASE statement into a Conditional holding one Alternative per WHEN branch. Each
 * alternative carries its condition text and its flattened statements, and a final ELSE
 * alternative has an empty condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class CaseStatement
{
    internal static Conditional GetConditional(this MySqlParser.CaseStatementContext context)
    {
        var alternatives = context.caseAlternative()?.GetAlternatives() ?? [];

        var elseStatements = context.sqlStatement()
            ?.SelectMany(c => c.GetStatements())
            .ToList();

        // The ELSE branch is added only when it produced statements, so an empty ELSE leaves just
        // the WHEN alternatives.
        if (elseStatements is { Count: > 0 }) alternatives.Add(new Alternative(string.Empty, elseStatements));

        return new Conditional(context.GetPosition(), context.GetFullText(), alternatives);
    }

    private static List<Alternative> GetAlternatives(this MySqlParser.CaseAlternativeContext[] context)
    {
        if (context is null) return null;

        Func<MySqlParser.SqlStatementContext, IEnumerable<IStatement>> selector = c => c.GetStatements();
        var alternatives = new List<Alternative>(context.Length);

        foreach (var ctx in context)
        {
            // A branch without an expression keeps a null condition, unlike the ELSE alternative's
            // empty string.
            var condition = ctx.expression()?.GetFullText();

            var if_statements = ctx.sqlStatement().SelectMany(selector).ToList();

            alternatives.Add(new Alternative(condition, if_statements));
        }

        return alternatives;
    }
}
