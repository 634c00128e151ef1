/*
 * Flattens a MySQL BEGIN...END block into a list of statements. Declarations come first, each
 * wrapped as an UnknownStatement typed DECLARE or DECLARE_CURSOR. They are followed by every
 * nested SQL statement, expanded through its own GetStatements. GetBlockStatement wraps that list,
 * together with the block's position and text, in a BeginEndScope.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.MySql;

internal static class BlockStatement
{
    internal static IEnumerable<IStatement> GetStatements(this MySqlParser.BlockStatementContext ctx)
    {
        // Nested blocks recurse through the SQL statements' GetStatements back into this method,
        // so the call-depth guard is checked before any work is done.
        CallStackHelper.ThrowIfAboveCallStackCap();

        if (ctx is null) return Enumerable.Empty<IStatement>();

        var declare = ctx.GetDeclareStatements();
        var sqlStatements = ctx.sqlStatement() ?? [];
        // The capacity is only a hint, since each SQL statement may expand into several
        // statements.
        List<IStatement> statements = new(sqlStatements.Length + declare.Count);
        statements.AddRangeIfNotNull(declare);
        statements.AddRange(sqlStatements.SelectMany(c => c.GetStatements()));

        return statements;
    }

    internal static BeginEndScope GetBlockStatement(this MySqlParser.BlockStatementContext ctx)
    {
        var statements = ctx.GetStatements();

        var position = ctx.GetPosition();
        var fullText = ctx.GetFullText();
        return new BeginEndScope(position, fullText, statements.ToList());
    }

    /// <summary>
    /// Declarations are grouped by kind, not by source order: variables, then conditions, then
    /// cursors, then handlers. Only cursors get DECLARE_CURSOR.
    /// </summary>
    private static List<IStatement> GetDeclareStatements(this MySqlParser.BlockStatementContext ctx)
    {
        var declareStatements = new List<IStatement>();

        var declareVariable = ctx.declareVariable()?.Select(c =>
            new UnknownStatement(c.GetPosition(), c.GetFullText(), StatementType.DECLARE));
        declareStatements.AddRangeIfNotNull(declareVariable);

        var declareCondition = ctx.declareCondition()?.Select(c =>
            new UnknownStatement(c.GetPosition(), c.GetFullText(), StatementType.DECLARE));
        declareStatements.AddRangeIfNotNull(declareCondition);

        var declareCursor = ctx.declareCursor()?.Select(c =>
            new UnknownStatement(c.GetPosition(), c.GetFullText(), StatementType.DECLARE_CURSOR));
        declareStatements.AddRangeIfNotNull(declareCursor);

        var declareHandler = ctx.declareHandler()?.Select(c =>
            new UnknownStatement(c.GetPosition(), c.GetFullText(), StatementType.DECLARE));
        declareStatements.AddRangeIfNotNull(declareHandler);

        return declareStatements;
    }
}
