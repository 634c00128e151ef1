/*
 * Maps an INSERT parse node to statement objects. A multi-table insert shares one source query
 * across several InsertIntoValues, one per INTO element, taken from every WHEN branch and then the
 * ELSE branch, or from the plain element list when there are no conditions. A single-table insert
 * becomes InsertInto when it is fed by a select, or InsertIntoValues when it is fed by a VALUES
 * clause; either way any RETURNING clause becomes its output. Unrecognised shapes become
 * UnknownStatement.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class Insert
{
    internal static IStatement? GetInsert(this PlSqlParser.Insert_statementContext? ctx)
    {
        if (ctx is null)
        {
            return null;
        }

        var position = ctx.GetPosition();
        var body = ctx.GetFullText();
        if (ctx.multi_table_insert() is not null)
        {
            return ctx.GetMultiTableInsert(position, body);
        }

        // When neither form is present, the node is wrapped in an UnknownStatement. A multi-table
        // insert whose source is not a Query returns null instead.
        return ctx.single_table_insert() is not null
            ? ctx.GetSingleTableInsert(position, body)
            : new UnknownStatement(ctx);
    }

    private static MultipleInsert? GetMultiTableInsert(this PlSqlParser.Insert_statementContext insertStatementCtx,
        Position position, string body)
    {
        var selectStatement = insertStatementCtx?.multi_table_insert()?.select_statement()
            ?.GetStatement();
        var allInserts = new List<InsertIntoValues>();
        // Element values are bound to the query's result columns, so a source that is not a Query
        // ends here with null.
        if (selectStatement is not Query query)
        {
            return null;
        }

        // In the conditional form the WHEN branches are flattened in order and the ELSE elements
        // are appended after them. For example, WHEN a INTO t1 INTO t2 WHEN b INTO t3 ELSE INTO t4
        // gives the entries t1, t2, t3, t4.
        if (insertStatementCtx?.multi_table_insert()?.GetDirectChildren<PlSqlParser.Conditional_insert_clauseContext>()
                .Any() ?? false)
        {
            allInserts = [
                ..insertStatementCtx.multi_table_insert()!.conditional_insert_clause()
                    .conditional_insert_when_part()
                    .SelectMany(condInsert =>
                        condInsert.multi_table_element()
                            .Select(c => c.GetInsertIntoValues(query.ResultColumns)))
            ];
            var elteElements = insertStatementCtx.multi_table_insert()?.conditional_insert_clause()
                ?.conditional_insert_else_part()
                ?.multi_table_element();
            foreach (var insElement in elteElements ?? [])
            {
                allInserts.Add(insElement.GetInsertIntoValues(query.ResultColumns));
            }
        }
        else
        {
            allInserts = [..insertStatementCtx!.multi_table_insert()!.multi_table_element()
                .Select(c => c.GetInsertIntoValues(query.ResultColumns))];
        }
        return new MultipleInsert(allInserts, query, position, body);
    }

    private static InsertIntoValues GetInsertIntoValues(this PlSqlParser.Multi_table_elementContext insertCtx,
        List<Column> resultCols)
    {
        var position = insertCtx.GetPosition();
        var body = insertCtx.GetFullText();
        var insertTarget = insertCtx.insert_into_clause().GetInsertingTable();
        var insertedColumns = insertCtx.insert_into_clause().GetInsertColumns(insertTarget);
        var valueCtx = insertCtx.values_clause()?.expressions()?.expression() ?? [];
        // The flag is true when the VALUES clause has no opening parenthesis, and
        // GetInsertedValues uses it to decide how to read the expressions.
        var isTable = insertCtx.values_clause()?.LEFT_PAREN() is null;
        var insertedValues = valueCtx.GetInsertedValues(isTable);
        // An element without VALUES, as in INSERT ALL INTO t SELECT ..., inserts one row made of
        // the query's result columns.
        insertedValues = insertedValues.Count == 0
            ? new InsertedValues<Column>(new InsertRow<Column>(resultCols))
            : insertedValues;
        
        // Only explicit VALUES expressions are linked to the result columns, because the fallback
        // row is already made of them.
        if (valueCtx.Length > 0)
        {
            foreach (var insertedValue in insertedValues)
            {
                insertedValue.AssignResultColumnsAsRefs(resultCols);
            }
        }
        
        // Elements of a multi-table insert never carry an output clause here.
        return new InsertIntoValues(insertTarget, insertedColumns, insertedValues, output: null, position: position, body: body);
    }

    private static List<Column>? GetInsertColumns(this PlSqlParser.Insert_into_clauseContext insertIntoCtx,
        Table target)
    {
        // Returns null when no parenthesised column list is written.
        return insertIntoCtx?.paren_column_list()?.column_list()?.GetInsertColumns(target)?.ToList();
    }

    private static IStatement GetSingleTableInsert(this PlSqlParser.Insert_statementContext insertStatement,
        Position position, string body)
    {
        var singleTableInsert = insertStatement.single_table_insert();
        var target = singleTableInsert.insert_into_clause().GetInsertingTable();
        var insertedColumns = singleTableInsert.insert_into_clause().GetInsertColumns(target);
        // Any RETURNING clause is resolved against the target table.
        var outputClause = singleTableInsert.static_returning_clause()?.GetReturn(target);

        if (singleTableInsert.select_statement() is { } selectStatement)
        {
            // A select that does not parse to a Query falls back to Query.Empty.
            var selectStatementObject = selectStatement.GetStatement() as Query ?? Query.Empty;
            return new InsertInto(target, insertedColumns, selectStatementObject, outputClause, position, body);
        }

        if (singleTableInsert.values_clause() is { } valuesClauseCtx)
        {
            var isTable = valuesClauseCtx.LEFT_PAREN() is null;
            var insertedValues =
                valuesClauseCtx.expressions().expression().GetInsertedValues(isTable);
            return new InsertIntoValues(target, insertedColumns, insertedValues, outputClause, position, body);
        }

        return new UnknownStatement(singleTableInsert);
    }

    private static Table GetInsertingTable(this PlSqlParser.Insert_into_clauseContext insertIntoCtx)
    {
        return insertIntoCtx.general_table_ref().dml_table_expression_clause().tableview_name().GetTable();
    }

    /// <summary>
    /// An iterator that yields nothing for a missing list. It runs only when enumerated, which
    /// happens through ToList in the other overload.
    /// </summary>
    private static IEnumerable<Column> GetInsertColumns(this PlSqlParser.Column_listContext? ctx, Table target)
    {
        var columns = ctx?.column_name();
        if (columns == null)
        {
            yield break;
        }

        foreach (var column in columns)
        {
            // Each listed column becomes a reference tied to the target table, with its wrapping
            // removed.
            yield return Column.NewReference(name: column.GetFullText().RemoveWrapping(), target);
        }
    }
}
