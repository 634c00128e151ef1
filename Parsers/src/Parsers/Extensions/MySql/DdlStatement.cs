/*
 * Dispatches a DDL statement: CREATE TABLE and CREATE VIEW get their own builders, and every other
 * DDL form becomes an UnknownStatement.
 */
#nullable enable
using Parsers.Domain.Statements;
using IStatement = Parsers.Domain.Statements.IStatement;

namespace Parsers.Extensions.MySql;

internal static class DdlStatement
{
	internal static IStatement GetStatement(this MySqlParser.DdlStatementContext ctx)
	{
		return ctx.createTable() is not null ? ctx.createTable().GetCreateTable()
			: ctx.createView() is not null ? ctx.createView().GetCreateView()
			: new UnknownStatement(ctx);
	}
}
