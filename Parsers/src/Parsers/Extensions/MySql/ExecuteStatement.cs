/*
 * Models an EXECUTE statement as a Call. The uid becomes the target identifier, and each local
 * variable in its user-variables list becomes a named Parameter, in order.
 */
#nullable enable
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parameter = Parsers.Domain.Parameter;

namespace Parsers.Extensions.MySql;

internal static class ExecuteStatement
{
	internal static Call? GetExecute(this MySqlParser.ExecuteStatementContext context)
	{
		if (context is null)
		{
			return null;
		}

		var procedure = context.uid()?.GetText()?.RemoveWrapping();
		// Without a user-variables clause, the parameter array is null rather than empty.
		var userVariables = context.userVariables()?.LOCAL_ID()
			?.Select(x => new Parameter { Name = x.GetText().RemoveWrapping() })
			?.ToArray();

		return new Call(new ObjectIdentifier(procedure), userVariables, context.GetPosition(), context.GetFullText());
	}
}
