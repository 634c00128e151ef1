/*
 * Converts a DML statement into zero or more domain statements. INSERT goes to its own
 * multi-statement builder. Every other form goes through the private GetStatement and is wrapped
 * in a one-element list, or an empty list when its builder returns null.
 */
#nullable enable
using System.Collections.Generic;
using Parsers.Domain.Statements;
using Parsers.Helpers;
using IStatement = Parsers.Domain.Statements.IStatement;

namespace Parsers.Extensions.MySql;

internal static class DmlStatement
{
	internal static IEnumerable<IStatement> GetStatements(this MySqlParser.DmlStatementContext ctx)
	{
		// The call-stack check runs first, before any builder is entered.
		CallStackHelper.ThrowIfAboveCallStackCap(ctx);
		return ctx.insertStatement() is not null ? ctx.insertStatement().GetStatements()
			: ctx.GetStatement() is { } statement ? [statement]
			: [];
	}

	private static IStatement GetStatement(this MySqlParser.DmlStatementContext ctx)
	{
		// SELECT, UPDATE, DELETE and CALL have builders. DO and anything unmatched become
		// UnknownStatement values built from the whole context.
		return ctx.selectStatement() is not null ? ctx.selectStatement().GetQuery()
			: ctx.updateStatement() is not null ? ctx.updateStatement().GetUpdate()
			: ctx.deleteStatement() is not null ? ctx.deleteStatement().GetDelete()
			: ctx.callStatement() is not null ? ctx.callStatement().GetCall()
			: ctx.doStatement() is not null ? new UnknownStatement(ctx)
			: new UnknownStatement(ctx);
	}
}
