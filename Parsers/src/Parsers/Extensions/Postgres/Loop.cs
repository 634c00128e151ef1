/*
 * Builds a Loop statement from a parsed PL/pgSQL loop, holding its position, full text, header
 * condition and the statements of the first loop body found below it.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres;

internal static class Loop
{
    internal static IStatement GetStatement(this PostgreSQLParser.LoopContext context)
    {
        if (context is null)
        {
            return null;
        }

        var pos = context.GetPosition();
        var body = context.GetFullText();

        // No body or statements leaves an empty statement list.
        var innerStatements = context.GetFirstDescendant<PostgreSQLParser.Loop_bodyContext>()?.proc_sect()?.proc_stmt() ?? [];
        var stmts = innerStatements.GetStatements();
        var condition = context.GetCondition();

        // The global-qualified name is needed because inside this static class the name Loop
        // refers to the class itself.
        return new global::Parsers.Domain.Statements.Loop(pos, body, condition, stmts);
    }

    private static string GetCondition(this PostgreSQLParser.LoopContext ctx)
    {
        var whileCond = ctx.stmt_while()?.expr_until_loop();
        var forCond = ctx.stmt_for()?.for_control();
        var forEachCond = ctx.stmt_foreach_a()?.foreach_condition();

        // The WHILE condition wins over FOR, then FOREACH; a plain loop gets an empty string.
        return whileCond?.GetFullText()
            ?? forCond?.GetFullText()
            ?? forEachCond?.GetFullText() ?? string.Empty;
    }
}
