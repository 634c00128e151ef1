/*
 * Converts a MySQL SELECT statement into a Query. CTEs from its WITH clause are merged with any
 * already in scope and passed down. The first query specification becomes the leading Select, and
 * each UNION branch is appended after it. GetStatement wraps the Query in a SelectInto when an
 * INTO list exists, and GetColumn treats a subquery as a single column of type Query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions;

namespace Parsers.Extensions.MySql;

internal static class SelectStatement
{
    internal static IStatement GetStatement(this MySqlParser.SelectStatementContext context, MySqlParser.SelectIntoExpressionContext intoCtx)
    {
        if (context is null)
        {
            return null;
        }

        var select = context.GetQuery();

        if (intoCtx is null)
        {
            return select;
        }

        var fields = intoCtx.assignmentField() ?? Array.Empty<MySqlParser.AssignmentFieldContext>();
        var tables = new List<Table>(fields.Length);

        foreach (var field in fields)
        {
            // The name comes from the uid form, else the LOCAL_ID form, else it is empty. Each
            // name becomes a variable table, in field order.
            string varName = field.uid()?.GetText()?.RemoveWrapping() ?? field.LOCAL_ID()?.GetText()?.RemoveWrapping() ?? string.Empty;
            tables.AddIfNotNull(Table.NewVariable(varName, alias: null));
        }

        return new Domain.Statements.SelectInto(tables, select,
            context.GetPosition(), context.GetFullText());
    }

    internal static Query GetQuery(this MySqlParser.SelectStatementContext context, Dictionary<string, Query> cteDefinedEarlier = null)
    {
        if (context is null)
        {
            return Query.Empty;
        }

        Helpers.CallStackHelper.ThrowIfAboveCallStackCap(context);

        var text = context.GetFullText();
        var cteData = context.withStatement()?.GetCTEData();
        // Merging makes CTEs from enclosing statements visible to this statement's select and to
        // its union branches.
        cteData = cteData.MergeWith(cteDefinedEarlier);
        var queryExpression = context.queryExpression().UnpackRecursion<MySqlParser.QueryExpressionContext>();
        var select = queryExpression?.querySpecification()?.GetSelect(cteData);

        if (select is null)
        {
            return Query.Empty;
        }

        var resultColumns = select.Columns.IntoResultColumns();

        // Without a UNION, empty action templates and an empty branch list are used, so the steps
        // below need no null checks.
        var (actionTemplates, orderOfUnions) = queryExpression?.unionStatement()?.GetUnionsData(cteData)
            ?? new(Enumerable.Empty<string>(), new List<Select>(0));

        resultColumns.AssignUnionColumns(orderOfUnions);

        // The leading select always comes first, followed by the union branches in the order they
        // were returned.
        var allSelects = new List<Select>(orderOfUnions.Count + 1) { select };
        allSelects.AddRangeIfNotNull(orderOfUnions);

        return new Domain.Statements.Query(resultColumns, actionTemplates.ToArray(), allSelects, cteData, text,
            context.GetPosition());
    }

    internal static Column GetColumn(this MySqlParser.SelectStatementContext context)
    {
        var column = new Column();
        if (context is null)
        {
            return column;
        }

        column.Def = context.GetFullText();
        column.Type = global::Parsers.Domain.ColumnType.Query;

        var query = context.GetQuery();

        if (query is null)
        {
            return column;
        }

        column.Source.Columns.AddRangeIfNotNull(query.ResultColumns);
        return column;
    }
}
