/*
 * Rewrites Redash {{ name }} placeholders in a query's script as @name parameters, picks the SQL
 * dialect from the query's linked data source, and parses the script into statements, logging
 * start and finish through the interpreter's log writer.
 */
using Brivitro.App.UserControls.DataLineage;
using Brivitro.RedashConnector.Models;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Query = Brivitro.RedashConnector.Models.Query;

namespace Brivitro.App.Data.Redash.RedashHelpers;

internal static class RedashRegexHelper
{
	/// <summary>
	/// Matches a {{ name }} placeholder plus any quote wrapped round it; group 1 holds
	/// the name up to the first closing brace.
	/// </summary>
	private static readonly Regex queriesParametersRegex = new Regex(@"'?\{\{\s?([^}]+)\}\}'?", RegexOptions.Compiled);
	public static List<IStatement> GetQueriesParametersStatments(Query query, System.Collections.Concurrent.ConcurrentBag<LinkedSource> linkedSource)
	{
		LineageLoggerManager.TextWriterWrapper fileWriter = LineageLoggerManager.TextWriterWrapper.Null;
		// Example: WHERE id = '{{ id }}' becomes WHERE id = @id followed by a space, because the
		// quotes are dropped and group 1 keeps the whitespace before the closing braces.
		SqlInterpreter interpreter = DataFlowHelper.CreateInterpreter(
			queriesParametersRegex.Replace(query.Script, "@$1"),
				RedashSynchronizationHelper.GetSqlLanguage(query, linkedSource),
				out fileWriter);
		fileWriter.Writer.WriteLine($"Parsing Redash query with id [{query.Id}] ({query.Name})");
		// When the interpreter already reports errors, the query is not parsed and null is
		// returned.
		if (interpreter.GetErrors().Any())
		{
			return null;
		}
		var parsedQuery = SQLParserHelper.TimedParse(interpreter);
		fileWriter.Writer.WriteLine($"Finished parsing Redash query with id [{query.Id}] ({query.Name})");
		LineageLoggerManager.StopUsingLogWriter(fileWriter);
		return parsedQuery;
	}
}
