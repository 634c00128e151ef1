/*
 * Walks a Snowflake parse tree and turns SELECT, CREATE VIEW and CREATE MATERIALIZED VIEW
 * statements into domain models. Each model is handed to a callback property that the caller sets.
 * Only these three enter methods are overridden, so this class raises none of the other callbacks.
 * Both view handlers share the private CreateView helper, which builds the query model and applies
 * any column list. When the helper returns null, a warning is logged and no callback fires.
 */
using Parsers.Domain.Statements;
using Parsers.Extensions;
using Parsers.Extensions.Snowflake;
using Parsers.Logging;
using static Parsers.Extensions.ParserRuleContextExtensions;
using static Parsers.SnowflakeParser;

namespace Parsers.Parsers.Snowflake;

internal class SnowflakeListener: SnowflakeParserBaseListener, IListener
{
    public Action<CreateTable>? CreateTableFound { get; set; }
    public Action<string, string, Domain.ForeignKey>? AddTableForeignKeyFound { get; set; }
    public Action<string, string, Domain.PrimaryKey>? AddTablePrimaryKeyFound { get; set; }
    public Action<string, string, Domain.UniqueKey>? AddTableUniqueKeyFound { get; set; }
    public Action<CreateView>? CreateViewFound { get; set; }
    public Action<CreateFunction>? CreateFunctionFound { get; set; }
    public Action<CreateProcedure>? CreateProcedureFound { get; set; }
    public Action<string, string, string, string>? DefaultColumnValueFound { get; set; }
    public Action<Query>? QueryFound { get; set; }
    public Action<IStatement>? StatementFound { get; set; }

    /// <summary>
    /// Handle Select statement
    /// </summary>
    /// <param name="context"></param>
    public override void EnterQuery_statement(Query_statementContext context)
    {
        // Query statements that QueryStatement rules out are skipped here, so no QueryFound is
        // raised for them.
        if (QueryStatement.ShouldNotBeInterpretedInListener(context))
        {
            return;
        }

        var position = context.GetPosition();

        Logger.Info($"Parsing object SELECT ; {position}");
        var query = QueryStatement.GetQuery(context);
        Logger.Info($"Successfully parsed object SELECT ; {position}");
        // Every callback is optional, so with no handler set the parsed query is silently dropped.
        QueryFound?.Invoke(query);
    }

    /// <summary>
    /// Create view production
    /// </summary>
    /// <param name="context"></param>
    public override void EnterCreate_view(Create_viewContext context)
    {
        Logger.Info($"Parsing object CREATE VIEW ; {context.GetPosition()}");
        // Each name part is read with null-conditional access, so a missing database or schema
        // becomes null rather than throwing. The full statement text is passed as the view body.
        var view = CreateView(
            context.object_name()?.@object?.GetText().RemoveWrapping(),
            context.object_name()?.schema?.GetText().RemoveWrapping(),
            context.object_name()?.db_name?.GetText().RemoveWrapping(),
            context.GetFullText(),
            context.query_statement(),
            context.column_list_in_parentheses()?.column_list()?.column_name()
        );

        if (view == null)
        {
            Logger.Warn("Could not retrieve VIEW Data");
            return;
        }
        Logger.Info($"Successfully parsed CREATE VIEW object ; {view}");
        // The view data is wrapped together with its source position and full text before the
        // caller is notified.
        var model = new CreateView(view, context.GetPosition(), context.GetFullText());
        CreateViewFound?.Invoke(model);
    }

    /// <summary>
    /// Create a materialized view
    /// </summary>
    /// <param name="context"></param>
    public override void EnterCreate_materialized_view(Create_materialized_viewContext context)
    {
        Logger.Info($"Parsing object CREATE MATERIALIZED VIEW ; {context.GetPosition()}");
        // Materialized views take the same path and raise CreateViewFound, so the callback alone
        // cannot tell the two kinds apart. The logs also say CREATE VIEW.
        var view = CreateView(
            context.object_name()?.@object?.GetText().RemoveWrapping(),
            context.object_name()?.schema?.GetText().RemoveWrapping(),
            context.object_name()?.db_name?.GetText().RemoveWrapping(),
            context.GetFullText(),
            context.query_statement(),
            context.column_list_in_parentheses()?.column_list()?.column_name()
        );

        if (view == null)
        {
            Logger.Warn("Could not retrieve VIEW Data");
            return;
        }
        Logger.Info($"Successfully parsed CREATE VIEW object ; {view}");
        var model = new CreateView(view, context.GetPosition(), context.GetFullText());
        CreateViewFound?.Invoke(model);
    }


    //Non Overridden Methods.

    /// <summary>
    /// Create View.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="schema"></param>
    /// <param name="database"></param>
    /// <param name="body"></param>
    /// <param name="queryStatementContext"></param>
    /// <param name="columnNameContexts"></param>
    /// <returns></returns>
    private static Domain.View? CreateView(string? name, string? schema, string? database, string body, Query_statementContext? queryStatementContext, IEnumerable<Column_nameContext>? columnNameContexts)
    {
        // A statement with no query clause, or one for which GetQuery returns null, produces no
        // view.
        var query = queryStatementContext == null ? null : QueryStatement.GetQuery(queryStatementContext);

        if (query == null)
        {
            return null;
        }

        var view = new Domain.View
        {
            Name = name,
            Schema = schema,
            Database = database,
            Body = body,
            Query = query
        };

        // This index selects the result column that the next name in the list will rename.
        var columnNameIndex = 0;

        // Without a parenthesised column list, the result columns keep the names the query gave
        // them.
        if (columnNameContexts == null)
        {
            return view;
        }

        foreach (var columnNameContext in columnNameContexts)
        {
            // The parenthesised names are matched to result columns by position, so the first name
            // renames the first result column. Names beyond the query's result columns are skipped.
            var resultColumn = view.Query.ResultColumns.ElementAtOrDefault(columnNameIndex++);
            if (resultColumn == null)
            {
                Logger.Warn($"View column list has more names than the query has result columns ; {name}");
                // For example, the list (a, b, c) over a two-column query renames the first two
                // columns. It then logs one warning and stops.
                break;
            }
            var columnName = columnNameContext.GetText()?.RemoveWrapping();

            // The result column object inside view.Query is changed in place, so the new name is
            // what callers see through the query.
            resultColumn.Name = columnName;
        }

        return view;
    }
}
