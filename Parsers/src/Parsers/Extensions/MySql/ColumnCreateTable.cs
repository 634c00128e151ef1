/*
 * Turns a column-based CREATE TABLE parse context into a CreateTable statement by collecting the
 * table's columns and key constraints. GetCreateTable hands the context to GetData, which walks
 * each create definition once. It then writes the four resulting lists onto the supplied table and
 * wraps that table with the statement's position and full text. The table is changed in place, so
 * the caller's instance carries the columns and keys afterwards.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using PrimaryKey = Parsers.Domain.PrimaryKey;
using Table = Parsers.Domain.Table;

namespace Parsers.Extensions.MySql;

internal static class ColumnCreateTable
{
	/// <summary>
	/// A null context returns null, which lets CreateTable fall through to the next table form with
	/// ??. The table's existing column and key lists are replaced, not merged.
	/// </summary>
	internal static global::Parsers.Domain.Statements.CreateTable? GetCreateTable(this MySqlParser.ColumnCreateTableContext? context, Table table)
	{
		if (context is null)
		{
			return null;
		}

		var (columns, primaryKeys, foreignKeys, uniqueKeys) = context.GetData();

		table.Columns = columns.ToList();
		table.PrimaryKeys = primaryKeys.ToList();
		table.ForeignKeys = foreignKeys.ToList();
		table.UniqueKeys = uniqueKeys.ToList();

		return new global::Parsers.Domain.Statements.CreateTable(table, context.GetPosition(), context.GetFullText());
	}
	
	private static (IEnumerable<Column>, IEnumerable<PrimaryKey>, IEnumerable<ForeignKey>, IEnumerable<UniqueKey>) GetData(
		this MySqlParser.ColumnCreateTableContext context
	)
	{
		// A CREATE TABLE with no definitions list yields four empty lists rather than failing.
		var createDefinitions = context.createDefinitions()?.createDefinition() ?? [];
		var columns = new List<Column>();
		var primaryKeys = new List<PrimaryKey>();
		var foreignKeys = new List<ForeignKey>();
		var uniqueKeys = new List<UniqueKey>();

		foreach (var createDefinition in createDefinitions)
		{
			// A definition may carry a column (with an inline PRIMARY KEY) or a table constraint,
			// and AddIfNotNull drops whichever side is absent. Inline and table-level primary keys
			// therefore end up in the same list.
			var (column, primaryKey) = createDefinition.GetColumnDefinition();
			columns.AddIfNotNull(column);
			primaryKeys.AddIfNotNull(primaryKey);
			primaryKeys.AddIfNotNull(createDefinition.tableConstraint()?.GetPrimaryKey());
			foreignKeys.AddIfNotNull(createDefinition.tableConstraint()?.GetForeignKey());
			uniqueKeys.AddIfNotNull(createDefinition.tableConstraint()?.GetUniqueKey());
		}

		return (columns, primaryKeys, foreignKeys, uniqueKeys);
	}
}
