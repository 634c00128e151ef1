/*
 * Maps a compound statement context to a domain statement by checking its alternatives in a fixed
 * order and handing the context to the matching builder. Blocks, CASE, IF, LOOP, REPEAT and WHILE
 * get dedicated builders. Cursor statements and anything unmatched become UnknownStatement values
 * that keep their text.
 */
#nullable enable
using Parsers.Domain.Statements;
using IStatement = Parsers.Domain.Statements.IStatement;

namespace Parsers.Extensions.MySql;

internal static class CompoundStatement
{
	internal static IStatement GetStatement(this MySqlParser.CompoundStatementContext ctx)
	{
		// The first non-null alternative in this chain wins. A context matching none falls through
		// to an UnknownStatement built from the whole context.
		return ctx.blockStatement() is not null ? BlockStatement.GetBlockStatement(ctx.blockStatement())
			: ctx.caseStatement() is not null ? CaseStatement.GetConditional(ctx.caseStatement())
			: ctx.ifStatement() is not null ? IfStatement.GetConditional(ctx.ifStatement())
			: ctx.loopStatement() is not null ? LoopStatement.GetLoop(ctx.loopStatement())
			: ctx.repeatStatement() is not null ? RepeatStatement.GetRepeat(ctx.repeatStatement())
			: ctx.whileStatement() is not null ? WhileStatement.GetWhile(ctx.whileStatement())
			: ctx.cursorStatement() is not null ? ctx.cursorStatement().GetCursorStatement()
			: new UnknownStatement(ctx);
	}

	private static IStatement GetCursorStatement(this MySqlParser.CursorStatementContext ctx)
	{
		// Cursor statements are not modelled further. FETCH is tagged FETCH_CURSOR, while OPEN,
		// CLOSE and any other cursor form are tagged CURSOR, each keeping its position and text.
		return ctx switch
		{
			MySqlParser.CloseCursorContext or MySqlParser.OpenCursorContext
				=> new UnknownStatement(ctx.GetPosition(), ctx.GetFullText(), StatementType.CURSOR),
			MySqlParser.FetchCursorContext
				=> new UnknownStatement(ctx.GetPosition(), ctx.GetFullText(), StatementType.FETCH_CURSOR),
			_
				=> new UnknownStatement(ctx.GetPosition(), ctx.GetFullText(), StatementType.CURSOR)
		};
	}
}
