/*
 * Converts expressions into Column values. Single expressions recurse through the NOT, predicate
 * and nested-expression branches, then have their text, position and a default Expression type
 * stamped on. Arrays collapse to one column, or to a column whose Source lists each converted
 * expression. GetJoinConditions reads join conditions off the converted column.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.MySql;

internal static class ExpressionExtensions
{
	internal static IEnumerable<Column> GetColumns(this ICollection<MySqlParser.ExpressionContext>? contexts)
	{
		// A null collection yields an empty list, and null column results are dropped.
		if (contexts is null)
		{
			return [];
		}
		
		var columns = new List<Column>(contexts.Count);
		foreach (var expressionContext in contexts)
		{
			var argument = expressionContext.GetColumn();
			columns.AddIfNotNull(argument);
		}
		
		return columns;
	}
	
	internal static Column GetColumn(this MySqlParser.ExpressionContext?[]? contexts)
	{
		var column = new Column();

		if (contexts is null)
		{
			return column;
		}
		
		// One expression is returned as its own column. Any other count gives a new column holding
		// the converted expressions as sources. Example: (a, b) gives a column with Source.Columns
		// [a, b], and an empty array gives a column with no sources.
		if (contexts.Length == 1)
		{
			column = contexts[0].GetColumn();
		}
		else
		{
			var columns = contexts.GetColumns();
			column.Source.Columns.AddRangeIfNotNull(columns);
		}
		
		return column;
	}
	
	internal static Column GetColumn(this MySqlParser.ExpressionContext? context)
	{
		CallStackHelper.ThrowIfAboveCallStackCap(context);
		if (context is null)
		{
			return Column.Empty;
		}

		var column = context switch
		{
			_ when context.not_expr is not null => context.not_expr.GetColumn(),
			_ when context.predicate() is not null => context.predicate().GetColumn(),
			_ when context.expression() is not null => context.expression().GetColumn(),
			_ => new Column()
		};

		// These lines overwrite whatever the branch set, so the outer expression's text and
		// position win. A column whose branch left Type as Undefined is marked Expression, while a
		// more specific type from the branch is kept.
		column.Def = context.GetFullText();
		column.Position = context.GetPosition();
		column.Type = column.Type == ColumnType.Undefined ? ColumnType.Expression : column.Type;
		return column;
	}

	internal static List<JoinCondition> GetJoinConditions(this MySqlParser.ExpressionContext context)
	{
		var columns = context.GetColumn();
		return columns.GetJoinConditions();
	}
}
