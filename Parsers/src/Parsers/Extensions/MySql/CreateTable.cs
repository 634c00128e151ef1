/*
 * Entry point for CREATE TABLE. It creates the Table from the statement's name and schema, then
 * tries the column, query and copy forms in that order. Each form returns null when its context is
 * absent.
 */
#nullable enable
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class CreateTable
{
	internal static global::Parsers.Domain.Statements.CreateTable? GetCreateTable(
		this MySqlParser.CreateTableContext context
	)
	{
		var table = Table.New(context.tableName().GetName(), schema: context.tableName().GetSchema());

		return context.columnCreateTable().GetCreateTable(table)
			?? context.queryCreateTable().GetCreateTable(table)
			?? context.copyCreateTable().GetCreateTable(table);
	}
}
