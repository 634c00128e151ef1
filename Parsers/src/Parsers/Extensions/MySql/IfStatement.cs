/*
 * Converts a parsed MySQL IF statement into a Conditional whose alternatives keep source order.
 * The IF branch comes first, then each ELSEIF branch, then an ELSE branch marked by an empty
 * condition string.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql
{
    internal static class IfStatement
    {
        internal static Conditional GetConditional(this MySqlParser.IfStatementContext context)
        {
            var conditionFirst = context.expression().GetFullText();
            var conditionClausesFirst = context.ifAlternative()
                .SelectMany(c => c.sqlStatement().GetStatements())
                .ToList();
            // With no ELSEIF contexts GetAlternatives returns null, so an empty list is used
            // instead; the list must be mutable because the IF branch is inserted at index 0 and
            // ELSE is appended.
            var alternatives = context.elifAlternative().GetAlternatives() ?? [];
            var conditionClausesElse = context.elseAlternative()?.sqlStatement()?.SelectMany(c => c.GetStatements()).ToList();

            alternatives.Insert(0, new Alternative(conditionFirst, conditionClausesFirst));
            // No ELSE, or an ELSE with no statements, adds no alternative, because a null count
            // makes this comparison false.
            if (conditionClausesElse?.Count > 0)
            {
                alternatives.Add(new Alternative(string.Empty, conditionClausesElse));
            }

            return new Conditional(context.GetPosition(), context.GetFullText(), alternatives);
        }

        /// <summary>
        /// Builds one Alternative per ELSEIF in source order. A missing condition expression gives
        /// a null condition, not the empty string that marks ELSE.
        /// </summary>
        private static List<Alternative> GetAlternatives(this MySqlParser.ElifAlternativeContext[] context)
        {
            if (context == null) return null;

            var conditionClausesAll = new List<Alternative>(context.Length);
            foreach (var elseAlternative in context)
            {
                var condition = elseAlternative.expression()?.GetFullText();
                var conditionClauses = elseAlternative.sqlStatement()
                    .SelectMany(c => c.GetStatements())
                    .ToList();
                conditionClausesAll.Add(new Alternative(condition, conditionClauses));
            }

            return conditionClausesAll;
        }
    }
}
