/*
 * Builds a View domain object from a MySQL ALTER VIEW parse node. It fills in the name, schema and
 * full text and logs the attempt. It then attaches the parsed SELECT and renames that query's
 * result columns from any declared column list.
 */
using Parsers.Domain;
using Parsers.Logging;

namespace Parsers.Extensions.MySql
{
    internal static class AlterViewExtensions
    {
        internal static View GetViewData(this MySqlParser.AlterViewContext context)
        {
            var view = new View
            {
                Name = context.name_declaration()?.GetName(),
                Schema = context.name_declaration()?.GetSchema(),
                Body = context.GetFullText()
            };
            Logger.Info($"Parsing object ALTER VIEW ; {view} ; {context.GetPosition()}");

            // A view without a name yields null, even though the attempt has already been logged
            // above.
            if (string.IsNullOrEmpty(view.Name)) return null;

            view.Query = context.selectStatement()?.GetQuery();

            // Without a parsed query there are no result columns to rename, so the view is
            // returned with Query left null.
            if (view.Query is null) return view;

            // Declared column names rename result columns by position; names beyond the last
            // result column are skipped.
            if (context.declaredNames is not null)
            {
                var i = 0;
                foreach (var uid in context.declaredNames.uid())
                {
                    if (i >= view.Query.ResultColumns.Count) break;
                    view.Query.ResultColumns[i++].Name = uid.GetFullText().RemoveWrapping();
                }
            }

            return view;
        }
    }
}
