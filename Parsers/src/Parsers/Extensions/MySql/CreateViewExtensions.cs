/*
 * Builds the View for a CREATE VIEW. It attaches the parsed SELECT, together with any WITH clause,
 * and applies the declared column list to the query's result columns. GetCreateView wraps the
 * resulting view in a CreateView with its position and full text.
 */
#nullable enable
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Logging;
using View = Parsers.Domain.View;

namespace Parsers.Extensions.MySql;

internal static class CreateViewExtensions
{
	internal static View? GetViewData(this MySqlParser.CreateViewContext context)
	{
		var view = new View
		{
			Name = context.name_declaration()?.GetName(),
			Schema = context.name_declaration()?.GetSchema(),
			Body = context.GetFullText()
		};
		Logger.Info($"Parsing object CREATE VIEW ; {view} ; {context.GetPosition()}");

		// The log line above runs before this check, so an unnamed view is still logged before
		// null is returned.
		if (string.IsNullOrEmpty(view.Name))
		{
			return null;
		}

		// CTE data from the WITH clause is handed to GetQuery along with the SELECT. With no
		// SELECT, the view keeps no query and the declared names are never applied.
		var cteData = context.withStatement()?.GetCTEData();
		var query = context.selectStatement()?.GetQuery(cteData);
		if (query is null)
		{
			return view;
		}

		view.Query = query;

		if (context.declaredNames == null)
		{
			return view;
		}

		// Declared names rename result columns by position, so view v (a, b) names the first two
		// columns a and b; names beyond the last result column are skipped.
		var i = 0;
		foreach (var nameContext in context.declaredNames.uid())
		{
			// Example: v (a, b, c) over a two-column SELECT renames columns 0 and 1, then breaks
			// when i reaches 2.
			if (i >= view.Query!.ResultColumns.Count())
			{
				break;
			}

			var declaredName = nameContext.GetFullText().RemoveWrapping();
			view.Query!.ResultColumns[i++].Name = declaredName;
		}

		return view;
	}
	
	internal static CreateView GetCreateView(this MySqlParser.CreateViewContext context)
	{
		var view = GetViewData(context);
		var position = context.GetPosition();
		
		var body = context.GetFullText();
		return new CreateView(view, position, body);
	}
}
