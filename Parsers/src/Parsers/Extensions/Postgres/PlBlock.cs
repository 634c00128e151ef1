/*
 * Turns a PL/pgSQL block into statements: a DECLARE section, if present, becomes one
 * UnknownStatement, followed by the body as a BeginEndScope. The body's statements come from
 * ProcStmt, which can call back into GetStatement for nested blocks. An EXCEPTION section is
 * appended after the body statements as a single RAISEERROR placeholder.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions.Postgres;
internal static class PlBlock
{
    internal static IEnumerable<IStatement>? GetStatements(this Pl_blockContext? context)
    {
        if (context is null)
            return null;


        List<IStatement> statements = new(1);
        var declareContext = context.decl_sect();

        if (declareContext.decl_start() is not null)
        {
            // Declarations are not parsed; the whole section's text is kept as one statement.
            UnknownStatement declare = new(declareContext.GetPosition(), declareContext.GetFullText(), declareContext.decl_start());
            statements.Add(declare);
        }

        statements.AddIfNotNull(context.GetStatement());

        return statements;
    }

    internal static BeginEndScope? GetStatement(this Pl_blockContext? context)
    {
        var mainScope = context?.begin_end_scope();
        if (mainScope is null)
            return null;


        // This is null when the body has no statements, and in that case the null-conditional Add
        // below adds no exception placeholder.
        List<IStatement>? statements = mainScope.proc_sect()?.proc_stmt()?.GetStatements()?.ToList();

        var exceptionContext = mainScope.exception_sect();
        if (exceptionContext is not null)
        {
            // The handler's contents are not parsed; the whole section becomes one RAISEERROR
            // entry.
            UnknownStatement exceptionBlock = new(exceptionContext.GetPosition(), exceptionContext.GetFullText(), Domain.Statements.StatementType.RAISEERROR);
            statements?.Add(exceptionBlock);
        }


        return new BeginEndScope(mainScope.GetPosition(), mainScope.GetFullText(), statements);
    }
}
