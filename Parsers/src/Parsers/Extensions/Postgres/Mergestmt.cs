/*
 * Converts a PostgreSQL MERGE parse tree into a Merge domain object. GetMerge first reads the WITH
 * clause's CTEs, then builds the target table, then the source, then one statement per WHEN
 * clause, and finally the RETURNING output resolved against the target. The source can be a
 * subquery or a table name that may refer to one of those CTEs. The target and source are passed
 * down to each WHEN branch so that update and insert columns can be resolved against them.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions.Postgres;
internal static class Mergestmt
{
    internal static Merge? GetMerge(this MergestmtContext? context) 
    {
        if (context is null)
            return null;
        // The CTEs must be read before the source is built, because GetMergeSource hands them to
        // query building and table resolution; the value is null when there is no WITH clause.
        var ctes = context.with_clause()?.GetCteData();
        var targetTable = GetTargetTable(context);
        var source = GetMergeSource(context, ctes);
        var matchStatements = GetMatchStatements(context, targetTable, source);
        var returning = context.returning_clause()?.GetReturn(targetTable);

        return new Merge(targetTable, source, matchStatements, returning, context.GetPosition(), context.GetFullText());
    }

    private static Table? GetTargetTable(this MergestmtContext context)
    {
        string name = context.target.tabName.GetText().RemoveWrapping();
        string? alias = context.targetAlias?.colid()?.GetText()?.RemoveWrapping();       
        string? schema = context.target.schema?.GetText()?.RemoveWrapping();

        return Table.New(name, alias, schema, null, null);
    }

    private static Source? GetMergeSource(this MergestmtContext context, Dictionary<string, Query>? ctes)
    {
        // A missing source alias becomes an empty string, so the derived table or table built
        // below never receives a null alias.
        string? alias = context.sourceAlias?.colid()?.GetText()?.RemoveWrapping() ?? string.Empty;
        // A select clause found anywhere under merge_source makes the source a derived table; only
        // when none is found is it read as a plain table name.
        if (context.merge_source().TryGetFirstDescendant(out Select_clauseContext selectContext))
        {
            Query derivedTable = selectContext.GetQuery(ctes);
            // A column list on the source alias, as in AS s(x, y), renames the subquery's result
            // columns.
            context.AssignColumnAliases(derivedTable);

            return Source.WithSubquery(new DerivedTable(alias, derivedTable));
        }

        var clause = context.merge_source().table_name();

        string name = clause.tabName.GetText().RemoveWrapping();
        string? schema = clause.schema?.GetText()?.RemoveWrapping();
        var targetTable = Table.New(name, alias, schema, null, null);

        // The table name may name a CTE, which is why the CTE map travels with it.
        return Source.CreateAsSubqueryOrTable(ctes, targetTable);
    }

    private static void AssignColumnAliases(this MergestmtContext context, Query derivedTable)
    {
        var columns = context.sourceAlias?.name_list()?.name();
        if (columns is null)
            return;

        // Renaming is by position: AS s(x, y) over SELECT a, b, c renames a to x and b to y, and c
        // keeps its name.
        for (int i = 0; i < columns.Length; i++)
        {
            string? columnName = columns[i].colid()?.GetText()?.RemoveWrapping();
            derivedTable.ResultColumns[i].Name = columnName;
        }
    }

    private static List<IStatement> GetMatchStatements(this MergestmtContext context, Table? target, Source? source) 
    {
        // A MERGE with no WHEN clauses yields an empty list.
        var matches = context.merge_when_clause() ?? [];

        List<IStatement> statements = new(matches.Length);

        foreach (var match in matches) 
        {
            var matchStatement = match.GetMatchStatement(target, source);
            // Branches that GetMatchStatement maps to null are left out.
            statements.AddIfNotNull(matchStatement);
        }

        return statements;
    }

    /// <summary>
    /// Each WHEN branch maps by its action: update, insert or delete; any other branch kind yields
    /// null.
    /// </summary>
    private static IStatement? GetMatchStatement(this Merge_when_clauseContext context, Table? target, Source? source) => context switch
    {
        Merge_updateContext matchedChange => matchedChange.GetMatchUpdateStatement(target, source),
        Merge_insertContext notMatchedChange => notMatchedChange.GetMatchInsertStatement(target, source),
        Merge_deleteContext notMatchedBySourceChange => notMatchedBySourceChange.GetMatchDeleteStatement(),
        _ => null,
    };

    private static IStatement GetMatchInsertStatement(this Merge_insertContext ctx, Table? target, Source? source)
    {
        var context = ctx.merge_insert_clause();
        var position = ctx.GetPosition();
        string text = ctx.GetFullText();
        // The explicit insert column list is resolved against the target table and is null when
        // the column list is omitted.
        var insertColumnList = context.insert_column_list()?.insert_column_item()?.GetDefinedColumns(target)?.ToList();

        return context.insert_rest().GetInsertData(target, source, insertColumnList, null, null, position, text);
    }

    private static Delete GetMatchDeleteStatement(this Merge_deleteContext context)
    {
        // A delete branch carries only its position and text.
        return new Delete(context.GetPosition(), context.GetFullText(), null);
    }

    private static Update GetMatchUpdateStatement(this Merge_updateContext context, Table? target, Source? source)
    {
        var setClauses = context.merge_update_clause()?.set_clause_list()?.set_clause() ?? [];
        // Set clauses are resolved using the source's table references, so their right-hand sides
        // can refer to source columns.
        var columns = SetClause.GetUpdatedColumns(setClauses, target, source!.TableRefs, null)?.ToList();
        // The merge target is the update's only table.
        var tables = new List<Table?>(1)
        { 
            target
        };

        return new Update(null, tables, columns, null, context.GetPosition(), context.GetFullText());
    }
}
