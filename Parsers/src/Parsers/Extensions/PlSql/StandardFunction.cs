/*
 * Turns a standard function call into a function Column whose Source lists the columns it reads.
 * GetColumn collects quoted-string and column-name nodes that lie outside any nested select. It
 * adds a star column when a numeric function uses a star and attaches all of them to a Column
 * built from the call's full text and function name.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class StandardFunction
{
    private static (IList<PlSqlParser.Quoted_stringContext> quoteStringContexts, IList<PlSqlParser.Column_nameContext> columnNameContexts) GetColumnsContext(this PlSqlParser.Standard_functionContext context)
    {
        // Nodes under a nested select are excluded and left to that select's own parsing; a null
        // result becomes an empty list, so the counts can be read safely.
        IList<PlSqlParser.Quoted_stringContext> quotedStringsContexts = 
            context.GetEveryChildExcept<PlSqlParser.Quoted_stringContext, PlSqlParser.Select_statementContext>() ??
            [];
        
        IList<PlSqlParser.Column_nameContext> columnNameContexts =
            context.GetEveryChildExcept<PlSqlParser.Column_nameContext, PlSqlParser.Select_statementContext>()
            ?? [];
        
        return (quotedStringsContexts, columnNameContexts);
    }

    private static Column GetStarColumn(this PlSqlParser.Standard_functionContext context)
    {
        var numericFunctionContext = context.numeric_function_wrapper()?.numeric_function();

        // A column is produced only when the numeric function has a star; its table name,
        // unwrapped, becomes the star's qualifier, or an empty string when absent.
        return numericFunctionContext?.star == null
            ? null
            : Column.NewStar(numericFunctionContext.tableview_name()?.GetText().RemoveWrapping() ?? string.Empty);
    }

    internal static Column GetColumn(this PlSqlParser.Standard_functionContext context)
    {
        var (quotedStringsContexts, columnNameContexts) = context.GetColumnsContext();

        var columns = new List<Column>(quotedStringsContexts.Count + columnNameContexts.Count);
        
        foreach (var quoteString in quotedStringsContexts)
            columns.AddIfNotNull(quoteString.GetColumn());

        foreach (var columnNameContext in columnNameContexts)
            columns.AddIfNotNull(columnNameContext.GetColumn());
        
        columns.AddIfNotNull(context.GetStarColumn());

        // For a numeric function the name is its first child token; otherwise it is the first
        // token of the call's first child.
        var functionName = context.numeric_function_wrapper() != null
            ? context.numeric_function_wrapper().numeric_function().children.FirstOrDefault()?.GetText()
            : context.children.FirstOrDefault()?.GetChild(0)?.GetText();
        
        // The alias stays empty, and the gathered columns are added to Source after construction.
        var column = Column.NewFunction(string.Empty, context.GetFullText(), context.GetPosition(), [], functionName);
        column.Source.Columns.AddRange(columns);
        return column;
    }
}
