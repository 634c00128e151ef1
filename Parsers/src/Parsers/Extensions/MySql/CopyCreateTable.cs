/*
 * Builds the CreateTable statement for the copy form of CREATE TABLE, pairing the name of the
 * table being created with the table it is copied from.
 */
#nullable enable
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class CopyCreateTable
{
	internal static global::Parsers.Domain.Statements.CreateTable? GetCreateTable(this MySqlParser.CopyCreateTableContext? context, global::Parsers.Domain.Table createdTable)
	{
		if (context is null)
		{
			return null;
		}

		// The source table is built only from the name and schema in the context, so it carries no
		// columns.
		var copiedTable = global::Parsers.Domain.Table.New(context.tableName().GetName(), schema: context.tableName().GetSchema());

		return global::Parsers.Domain.Statements.CreateTable.NewTableCopiedFrom(createdTable.Identifier.Name, "", copiedTable, context.GetPosition(),
			context.GetFullText(), withNoData: true, createdTableDatabase: createdTable.Identifier.Database);
	}
}
