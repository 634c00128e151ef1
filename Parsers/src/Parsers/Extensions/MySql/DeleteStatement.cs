/*
 * Builds a Delete statement carrying only the statement's position and full text. A null context
 * gives null, which DmlStatement turns into an empty result.
 */
#nullable enable
using Parsers.Domain.Statements;
using IStatement = Parsers.Domain.Statements.IStatement;

namespace Parsers.Extensions.MySql;

internal static class DeleteStatement
{
	internal static Delete? GetDelete(this MySqlParser.DeleteStatementContext context)
	{
		if (context is null)
		{
			return null;
		}
		
		return new Delete(context.GetPosition(), context.GetFullText());
	}
}
