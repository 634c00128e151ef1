using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Antlr4.Runtime.Tree;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql;

internal static class MergeDml
{
    internal static IStatement? GetMerge(this TSqlParser.MergeDmlContext ctx)
    {
        var mergeCtx = ctx.merge_statement();
        if (mergeCtx == null)
        {
            return null;
        }

        // The target is null when the DDL object is not a full table name; every branch below
        // receives that null as the target table.
        var target = mergeCtx.ddl_object().full_table_name()?.GetTable(mergeCtx.as_table_alias());
        var source = GetMergeSource(mergeCtx);
        var matches = mergeCtx.when_matches();
        // One capacity slot per WHEN clause; a clause may still add several statements or none.
        var statements = new List<IStatement>(matches.Length);
        foreach (var matchCtx in matches)
        {
            statements.AddRangeIfNotNull(matchCtx.GetMatchStatements(target, source.TableRefs));
        }

        // The OUTPUT clause resolves its columns against the same target and source tables as the
        // WHEN actions.
        var output = mergeCtx.output_clause().GetOutput(target, source.TableRefs);
        return new Merge(target, source, statements, output, ctx.GetPosition(), ctx.GetFullText());
    }

    /// <summary>
    /// MSSQL supports the following types of merge source data:
    /// 1. table
    /// 2. table alias
    /// 3. table with columns renaming
    /// 4. subquery
    /// 5. derived table
    /// 6. derived table with columns renaming
    /// </summary>
    private static Source GetMergeSource(TSqlParser.Merge_statementContext ctx)
    {
        // try derived table
        var found = ctx.table_sources().TryGetFirstDescendant(out TSqlParser.Derived_tableContext derivedTableCtx);
        // Skips any alias inside a derived table, so a subquery's inner alias is never taken as
        // the alias of the merge source.
        var aliasCtx = ctx.table_sources()
            .GetFirstDescendantExcept<TSqlParser.As_table_aliasContext, TSqlParser.Derived_tableContext>();

        // Wrapping is stripped from the alias; a missing alias becomes an empty string rather than
        // null.
        var alias = aliasCtx?.table_alias()?.alias?.GetFullText()?.RemoveWrapping() ?? string.Empty;
        // as_table_aliasContext will be null if derived table declared without columns renaming.
        var aliases = aliasCtx?.table_alias()?.with_table_hints()?.table_hint();

        // process if merge source is object from database (1, 2, 3)
        if (!found)
        {
            var withExpressionCtx = ctx.with_expression();
            var cteResult = withExpressionCtx?.GetCTEData();
            // Only the first table of the source list is kept, and it is given the merge alias.
            var sourceTable = ctx.table_sources().GetTables().FirstOrDefault();
            if (sourceTable != null)
            {
                sourceTable.Alias = alias;
            }
            return Source.CreateAsSubqueryOrTable(cteResult, sourceTable);
        }

        // process if merge source is subquery/query/derived table (4, 5, 6)
        var withExpression = ctx.with_expression();
        // Only the first subquery of the derived table is parsed; if it is not a Query, the
        // derived table holds null.
        var subquery = derivedTableCtx.subquery().FirstOrDefault()?.select_statement()?.GetStatement(withExpression) as Query;
        // process columns renaming
        AssignColumnAliases(subquery?.ResultColumns, aliases);
        var derivedTable = new DerivedTable(alias, subquery);
        return Source.WithSubquery(derivedTable);
    }

    /// <summary>
    /// Assigns column aliases from a specified table hint context to the corresponding columns in the provided collection.
    /// Only applies if the number of columns matches the number of table hints.
    /// </summary>
    /// <param name="columns">Query columns e.g. in Merge from clause</param>
    /// <param name="aliasesCtx">Custom aliases gathered from on the table aliases from parentheses</param>
    private static void AssignColumnAliases(IList<Column>? columns, IList<TSqlParser.Table_hintContext>? aliasesCtx)
    {
        // Renaming is positional, so it is skipped whenever the counts differ. For example, three
        // result columns with two aliases are left unrenamed.
        if (columns == null)
        {
            return;
        }

        if (aliasesCtx == null)
        {
            return;
        }

        if (columns.Count != aliasesCtx.Count)
        {
            return;
        }

        for (var i = 0; i < aliasesCtx.Count; i++)
        {
            columns[i].Name = aliasesCtx[i].GetFullText().RemoveWrapping();
        }
    }

    /// <summary>
    /// NOT MATCHED BY SOURCE uses the same matched grammar as MATCHED, so it can only yield UPDATE
    /// or DELETE. NOT MATCHED BY TARGET yields INSERT.
    /// </summary>
    private static IEnumerable<IStatement> GetMatchStatements(this TSqlParser.When_matchesContext ctx,
        Table targetTable,
        List<Table> sourceTables)
    {
        return ctx switch
        {
            TSqlParser.When_matchedContext c => c.merge_matched().GetStatements(targetTable, sourceTables),
            TSqlParser.When_not_matched_by_sourceContext c => c.merge_matched().GetStatements(targetTable, sourceTables),
            TSqlParser.When_not_matched_by_targetContext c => c.merge_not_matched().GetStatements(targetTable, sourceTables),
            _ => []
        };
    }

    private static IEnumerable<IStatement> GetStatements(this TSqlParser.Merge_matchedContext[] ctx,
        Table target,
        List<Table> sourceTables)
    {
        foreach (var matchedCtx in ctx)
        {
            yield return GetStatement(matchedCtx, target, sourceTables);
        }
    }

    private static IStatement GetStatement(this TSqlParser.Merge_matchedContext ctx,
        Table targetTable,
        List<Table> sourceTables)
    {
        // A DELETE action carries no columns; it is recorded only with its position and text.
        if (ctx.DELETE() != null)
        {
            return new Delete(ctx.GetPosition(), ctx.GetFullText(), null);
        }

        var updateColumns = ctx.update_elem().GetUpdateColumns(sourceTables, targetTable, null).ToList();
        // Updates inside MERGE always target only the merge target table.
        var tables = new List<Table> { targetTable };
        return new Update(null, tables, updateColumns, null, ctx.GetPosition(), ctx.GetFullText());
    }

    private static IEnumerable<IStatement> GetStatements(this TSqlParser.Merge_not_matchedContext ctx,
        Table targetTable,
        IList<Table> sourceTables)
    {
        // Target columns stay null when the INSERT lists no columns, which means every column in
        // table order.
        var targetColumns = ctx.column_name_list()?.GetColumns(targetTable)?.ToArray();
        var values = ctx.table_value_constructor().GetValues(sourceTables);
        yield return new InsertIntoValues(targetTable,
            targetColumns,
            values,
            null,
            ctx.GetPosition(),
            ctx.GetFullText());
    }
}
