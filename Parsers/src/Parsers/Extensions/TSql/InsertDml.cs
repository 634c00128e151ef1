/*
 * Converts an INSERT statement into a domain statement: it resolves the target table and explicit
 * columns, links those columns to common table expressions from the WITH clause, parses the
 * inserted SELECT when present, and reads the OUTPUT clause against the target and the query's
 * tables. The kind of inserted value then picks an InsertInto, an InsertIntoValues or an
 * UnknownStatement.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class InsertDml
{
    internal static IStatement GetInsert(this TSqlParser.InsertDmlContext ctx)
    {
        var insertStatement = ctx.insert_statement();
        var target = insertStatement.GetInsertedTable();
        var columns = insertStatement.insert_column_name_list().GetInsertColumns(target).ToArray();

        var position = ctx.GetPosition();
        var fullText = ctx.GetFullText();

        var cteData = insertStatement.with_expression().GetCTEData();

        // With explicit columns and at least one CTE, the columns are linked to the CTEs; with no
        // columns and a target named like a CTE, that CTE's result columns stand in for them.
        switch (columns.Length)
        {
            case > 0 when cteData.Count > 0:
                columns.AssignCTE(cteData);
                break;
            case 0 when cteData.TryGetValue(target.Identifier.Name, out var cteQuery):
                columns = cteQuery.ResultColumns.ToArray();
                break;
        }

        Query query = null;
        switch (insertStatement.insert_statement_value())
        {
            case TSqlParser.SelectInsertContext selectInsert:
                query = selectInsert.select_statement().GetStatement(insertStatement.with_expression()) as Query;
                break;
        }

        var output = insertStatement.output_clause()?.GetOutput(target, query?.Tables);

        IStatement insert = insertStatement.insert_statement_value() switch
        {
            TSqlParser.SelectInsertContext   => new InsertInto(target, columns, query, output, position, fullText),
            TSqlParser.StaticInsertContext s => new InsertIntoValues(target, columns, s.GetValues(), output, position, fullText),

            TSqlParser.DefaultInsertContext => new InsertIntoValues(target, Column.NewConstant("DEFAULT"), position, fullText),

            _ => new UnknownStatement(position, fullText, ctx.GetChild(0))
        };

        return insert;
    }
}
