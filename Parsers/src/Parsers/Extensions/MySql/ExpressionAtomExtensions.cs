/*
 * Converts expression atoms into Column values by handing each one to the builder for whichever
 * part the atom holds. Nested atoms and expression lists recurse back through this class and
 * ExpressionExtensions.
 */
#nullable enable
using System;
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.MySql;

internal static class ExpressionAtomExtensions
{
	/// <summary>
	/// Converts each atom in order. AddIfNotNull drops any null result, so the list can be shorter
	/// than the input.
	/// </summary>
	public static IEnumerable<Column> GetColumns(this ICollection<MySqlParser.ExpressionAtomContext> contexts)
	{
		var columns = new List<Column>(contexts.Count);
		foreach (var expressionAtomContext in contexts)
		{
			var argument = expressionAtomContext.GetColumn();
			columns.AddIfNotNull(argument);
		}

		return columns;
	}
	
	public static Column GetColumn(this MySqlParser.ExpressionAtomContext context)
	{
		CallStackHelper.ThrowIfAboveCallStackCap(context);
		var column = new Column();

		if (context is null)
		{
			return column;
		}
		
		column.Def = context.GetFullText();

		// The first populated part wins, in this order. Only the variable branch and the fallback
		// use the Def set above; the other branches return their delegate's column as built. An
		// expression list goes through the array overload, which yields one column for one
		// expression or a column sourcing all of them.
		return context switch
		{
			_ when context.fullColumnName() is not null => context.fullColumnName().GetColumn(),
			_ when context.functionCall() is not null => context.functionCall().GetColumn(),
			_ when context.mysqlVariable() is not null => Column.NewVariable(context.GetText()?.RemoveWrapping(), context.GetPosition(), column.Def),
			_ when context.expressionAtom() is not null => context.expressionAtom().GetColumn(),
			_ when context.selectStatement() is not null => context.selectStatement().GetColumn(),
			_ when context.expressions() is not null => context.expressions()?.expression()?.GetColumn(),
			_ when context.fullTextSearch() is not null => context.fullTextSearch().GetColumn(),
			_ when context.datetime_expr() is not null => context.datetime_expr().GetColumn(),
			_ => column
		};
	}
}
