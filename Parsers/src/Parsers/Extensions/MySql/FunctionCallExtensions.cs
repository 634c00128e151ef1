/*
 * Builds a Column for a MySQL function call from its parse tree, choosing the path by the grammar
 * alternative of the call. Case and specific-function calls are handed off and returned as they
 * come back. Aggregate, declared-name, non-aggregate windowed and password calls add their
 * argument columns to one result, which then gets its name, text, position and type. Arguments go
 * through the FuncArgContext overload, which calls back into the function overload for nested
 * calls, so nested functions become nested source columns.
 */
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime;
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

[ExcludeFromCodeCoverage]
internal static class FunctionCallExtensions
{
    public static Column GetColumn(this MySqlParser.FunctionCallContext context)
    {
        var result = new Column();
        if (context == null) return result;

        var functionName = string.Empty;

        // Case and specific calls return their own columns directly, so the name, text, position
        // and type set after the switch apply only to the other alternatives.
        switch (context)
        {
            case MySqlParser.CaseContext cs:
                return CaseFunction.GetColumn(cs.caseFunction());
            case MySqlParser.SpecificContext spec:
                return spec.specificFunction().GetColumnFromSpecificFunction();
            case MySqlParser.AggregateContext aggr:
            {
                // The function name is the text of the first child, for example COUNT or SUM.
                functionName = aggr.aggregateWindowedFunction()?.GetChild(0)?.GetText().RemoveWrapping() ?? string.Empty;
                result.Source.Columns.AddRange(aggr.GetColumnFromAggregateFunc());
                break;
            }
            case MySqlParser.Name_declaredContext sf:
            {
                // A declared name wins over the scalar function name.
                functionName = sf.name_declaration()?.GetName() ?? sf.scalarFunctionName()?.GetText().RemoveWrapping() ?? string.Empty;
                result.Source.Columns.AddRange(sf.GetColumnFromSimpleFunc());
                break;
            }
            // Non-aggregate windowed and password calls leave functionName empty, and any
            // unmatched alternative returns with no name and no source columns.
            case MySqlParser.Non_aggregateContext nonAggr:
            {
                var columnsFromNonAggr = nonAggr.nonAggregateWindowedFunction().GetColumnsFromNonAggr();
                result.Source.Columns.AddRangeIfNotNull(columnsFromNonAggr);
                break;
            }
            case MySqlParser.Password_functionContext pass:
            {
                var passwordColumn = pass.passwordFunctionClause().funcArg()?.GetColumn();
                result.Source.Columns.AddIfNotNull(passwordColumn);
                break;
            }
        }

        result.Name = functionName;
        result.Def = context.GetFullText();
        result.Position = context.GetPosition();
        // NamedFunction when the descendant lookup, with case alternatives and function arguments
        // as its type arguments, finds nothing; Function otherwise.
        result.Type = context.GetFirstDescendantExcept<MySqlParser.CaseFuncAlternativeContext,
            MySqlParser.FuncArgContext>() == null ? ColumnType.NamedFunction : ColumnType.Function;

        return result;
    }

    private static IEnumerable<Column> GetColumns(
        this ICollection<MySqlParser.FuncArgContext>? contexts)
    {
        // A null argument list gives an empty sequence, and arguments whose column is null are
        // skipped.
        if (contexts == null) return [];

        var columns = new List<Column>(contexts.Count);
        foreach (var context in contexts) columns.AddIfNotNull(context.GetColumn());

        return columns;
    }

    internal static Column? GetColumn(this MySqlParser.FuncArgContext? context)
    {
        if (context == null) return null;
        // Tries date/time, then full column name, then nested function call, and falls back to the
        // expression; a nested call recurses into the function overload.
        return context.dateOrTime() != null ? DateOrTime.GetColumn(context.dateOrTime()) :
            context.fullColumnName() != null ? FullColumnNameExtensions.GetColumn(context.fullColumnName()) :
            context.functionCall() != null ? GetColumn(context.functionCall()) :
            context.expression().GetColumn();
    }

    private static Column GetColumnFromSpecificFunction(this MySqlParser.SpecificFunctionContext context)
    {
        var functionName = context.GetChild(0)?.GetText().RemoveWrapping() ?? string.Empty;
        var columns = new List<Column>();

        if (context.convertedDataType() != null)
        {
            // Data type lengths become constants: a single length (5) adds "5", and a pair (10,2)
            // adds "10" and then "2".
            var constDim = context.convertedDataType().lengthOneDimension()?.decimalLiteral()?.GetText().RemoveWrapping();
            var consts = context.convertedDataType().lengthTwoOptionalDimension()?.decimalLiteral()
                ?.Select(d => d.GetText().RemoveWrapping());
            if (constDim != null) columns.Add(Column.NewConstant(constDim));

            if (consts != null) columns.AddRange(consts.Select(c => Column.NewConstant(c)));
        }

        columns.AddRangeIfNotNull(context.funcArgs()?.funcArg()?.GetColumns());
        columns.AddRangeIfNotNull(context.expression()?.GetColumns());
        columns.AddIfNotNull(context.fullColumnName()?.GetColumn());

        // String literals and then decimal literals are added as constants after the other
        // columns, so the source order is lengths, arguments, expressions, full column, literals.
        var strings = context.stringLiteral()?.Select(s => s.GetText().RemoveWrapping())
            ?.ToList();
        strings.AddRangeIfNotNull(context.decimalLiteral()?.Select(s => s.GetText().RemoveWrapping()));
        columns.AddRangeIfNotNull(strings?.Select(s => Column.NewConstant(s)));

        return Column.NewFunction(null, context.GetFullText(), context.GetPosition(), columns, functionName);
    }

    /// <summary>
    ///     It adds arguments of COUNT, SUM, AVG, MIN, MAX, ....
    ///     and subArguments of the
    ///     COUNT(DISTINCT column)
    /// </summary>
    private static IEnumerable<Column> GetColumnFromAggregateFunc(this MySqlParser.AggregateContext context)
    {
        var expressions = context.aggregateWindowedFunction()?.funcArgs()?.funcArg();
        var star = context.aggregateWindowedFunction()?.star_element();
        // Arguments take precedence over a star; a qualified star keeps its schema, a bare one
        // gets a null schema, and having neither gives an empty list.
        var columns = new List<Column>();
        if (expressions != null)
            columns.AddRange(expressions.GetColumns());
        else if (star != null)
        {
            var schema = star.schema?.GetText().RemoveWrapping();
            columns.Add(Column.NewStar(schema));
        }

        return columns;
    }

    private static IEnumerable<Column> GetColumnsFromNonAggr(this MySqlParser.NonAggregateWindowedFunctionContext context)
    {
        var columns = new List<Column>();
        columns.AddIfNotNull(context.expression()?.GetColumn());
        // The expression column comes first and decimal literals follow as constants, so
        // expression x with literal 2 yields x and then "2"; empty literal texts are skipped.
        if (context.decimalLiteral() == null) return columns;

        foreach (var constant in context.decimalLiteral())
        {
            var textConstant = constant.GetText().RemoveWrapping();
            if (!string.IsNullOrEmpty(textConstant)) columns.Add(Column.NewConstant(textConstant));
        }

        return columns;
    }

    private static IEnumerable<Column> GetColumnFromSimpleFunc(this MySqlParser.Name_declaredContext context)
    {
        var funcs = context.funcArgs()?.funcArg();
        var columns = new List<Column>();
        // A call without arguments yields an empty list.
        if (funcs == null) return columns;
        columns.AddRange(funcs.GetColumns());
        return columns;
    }
}
