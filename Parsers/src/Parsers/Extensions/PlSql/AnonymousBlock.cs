/*
 * Turns a PL/SQL anonymous block parse node into domain statements. GetStatements lazily yields a
 * DECLARE placeholder for the declaration section, then every non-null statement converted from
 * the body. GetStatement wraps that sequence, materialized into a list, in a BeginEndScope
 * carrying the block's position and full text.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PlSqlParser;

namespace Parsers.Extensions.PlSql
{
    internal static class AnonymousBlock
    {
        internal static IEnumerable<IStatement> GetStatements(this Anonymous_blockContext context)
        {
            if (context is null)
            {
                yield break;
            }

            // The whole declaration section becomes one UnknownStatement typed DECLARE. It is
            // yielded before any body statement, so the output order matches the source.
            if (context.seq_of_declare_specs() is {} declareSpecs)
            {
                yield return new UnknownStatement(declareSpecs.GetPosition(), declareSpecs.GetFullText(), StatementType.DECLARE);
            }

            var statements = context.seq_of_statements()?.statement() ?? [];
            foreach (var ctx in statements)
            {
                var statement = ctx?.GetStatement();
                if (statement is not null)
                {
                    yield return statement;
                }
            }
        }

        internal static BeginEndScope GetStatement(this Anonymous_blockContext context)
        {
            if (context is null)
            {
                return null;
            }

            var anonymousBlock = GetStatements(context);

            return new BeginEndScope(position: context.GetPosition(), body: context.GetFullText(),
                statements: anonymousBlock.ToList());
        }
    }
}
