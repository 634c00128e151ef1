/*
 * Turns PostgreSQL a_expr parse-tree nodes into Column objects. GetColumn tries the cases in a
 * fixed order: an expression with several or parenthesised operands, a subquery, a parameter, a
 * CASE, a function call, and then constants and column references. The order matters because the
 * subquery, CASE and function checks search every descendant, so an earlier match hides a later
 * one. GetColumns runs a list of expressions through GetColumn and drops null results.
 * GetValueColumn resolves a subquery against an updating table plus any further source tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres;

internal static class AExpr
{
    /// <summary>
    /// Returns null for a null list. Otherwise the columns keep input order and null results are
    /// skipped, so the list can be shorter than the input.
    /// </summary>
    internal static List<Column>? GetColumns(
        this ICollection< PostgreSQLParser.A_exprContext>? contextList)
    {
        if (contextList is null)
        {
            return null;
        }

        var columns = new List<Column>(contextList.Count);
        foreach (var item in contextList)
        {
            columns.AddIfNotNull(item.GetColumn());
        }

        return columns;
    }

    /// <summary>
    /// Without a subquery this is GetColumn with an empty alias. With one, the subquery's select is
    /// built against the updating table and the source tables and wrapped as a query column with an
    /// empty name.
    /// </summary>
    internal static Column? GetValueColumn(this PostgreSQLParser.A_exprContext context,
        ICollection<Table>? tablesSource, Table updatingTable)
    {
        if (!context.TryGetSubqueryContext(out var subqueryContext))
        {
            return context.GetColumn(string.Empty);
        }

        // updatingTable goes first so it is present even when tablesSource is null.
        var tables = new List<Table> { updatingTable };
        tables.AddRangeIfNotNull(tablesSource);

        var select = subqueryContext!.GetSelect(tables);
        return Column.NewQuery(string.Empty, context.GetPosition(), context.GetFullText(), select.Columns);
    }

    /// <summary>
    /// alias and funcPos reach the expression, CASE, function and fallback columns, while the
    /// subquery branch passes a null name instead of alias.
    /// </summary>
    internal static Column? GetColumn(this PostgreSQLParser.A_exprContext context, string? alias = null,
        Position? funcPos = null)
    {
        // A node with two or more direct a_expr operands, or one parenthesised operand, becomes an
        // expression column whose sources are the operands' columns, built recursively.
        if (context.TryGetExpressionContext(out var exprContexts))
        {
            return Column.NewExpression(alias, context.GetFullText(), funcPos, exprContexts!.GetColumns());
        }

        // Any Simple_select found anywhere below the node makes the whole node a query column.
        if (context.TryGetSubqueryContext(out var contextFromSubquery))
        {
            return Column.NewQuery(null, contextFromSubquery!.GetPosition(), contextFromSubquery.GetFullText(),
                contextFromSubquery.GetSelect().Columns);
        }

        // The parameter's name is the c_expr text with its wrapping removed.
        if (context.IsParamContext())
        {
            var cExprContext = context.c_expr();
            var paramText = cExprContext?.GetText();
            var paramName = paramText?.RemoveWrapping();
            return Column.NewVariable(paramName, context.GetPosition(), context.GetFullText());
        }

        if (context.TryGetCaseExprContext(out var caseExpr))
        {
            return caseExpr!.GetColumn(context.GetFullText(), alias, funcPos);
        }

        if (context.TryGetFunctionContext(out var funcExpr))
        {
            return funcExpr!.GetColumn(alias, context.GetFullText(), funcPos);
        }

        // Reached only when none of the checks above matched.
        return context?.ProcessConstantsAndReferences(alias, funcPos);
    }

    /// <summary>
    /// Picks the result by counting column references: none with a constant gives a constant
    /// column, one gives that reference's own column without the alias, and more give an expression
    /// column over all of them.
    /// </summary>
    private static Column? ProcessConstantsAndReferences(this PostgreSQLParser.A_exprContext? context,
        string? alias, Position? functionPosition)
    {
        if (context is null)
        {
            return null;
        }

        // A null result from GetEveryChildExcept is treated as an empty list.
        var constant = context.GetFirstDescendant<PostgreSQLParser.AexprconstContext>();
        var references = context
                             .GetEveryChildExcept<PostgreSQLParser.ColumnrefContext,
                                 PostgreSQLParser.ColumnrefContext>() ??
                         Array.Empty<PostgreSQLParser.ColumnrefContext>();

        // this is a case for situations like table.Column = DEFAULT and constantValue = DEF with columnRef = DEFAULT
        // which is invalid and very corner case scenario but crashes a lot of things
        // An expression with neither, such as ARRAY[], becomes an expression without sources.
        if (constant is null && references.Count == 0)
        {
            var expressionColumns = context.a_expr()?.GetColumns();
            return Column.NewExpression(alias, context.GetFullText(),
                functionPosition, expressionColumns);
        }

        // In the 0 case the constant is non-null, because the case with neither was handled above;
        // its text has wrapping quotes and backslashes before special characters removed.
        return references.Count switch
        {
            0 => Column.NewConstant(constant!.GetText().RemoveWrappedQuotes().RemoveBackslashBeforeSpecial(), alias),
            1 => references.FirstOrDefault()?.GetColumn(),
            _ => Column.NewExpression(alias, context.GetFullText(), functionPosition, references.GetColumns()!)
        };
    }

    /// <summary>
    /// Example: for (x) it returns [x] and true, and for a + b it returns both operands and true. A
    /// single direct operand gives false, so that node falls through to the later checks.
    /// </summary>
    private static bool TryGetExpressionContext(this PostgreSQLParser.A_exprContext? context,
        out PostgreSQLParser.A_exprContext[]? expressionContexts)
    {
        expressionContexts = context?.a_expr();

        if (expressionContexts?.Length == 0)
        {
            if (context?.c_expr()?.a_expr_in_parens is not null)
            {
                expressionContexts = [context.c_expr().a_expr_in_parens];
                return true;
            }
        }

        return expressionContexts?.Length > 1;
    }

    private static bool TryGetSubqueryContext(this PostgreSQLParser.A_exprContext? context,
        out PostgreSQLParser.Simple_selectContext? subqueryContext)
    {
        subqueryContext = context.GetFirstDescendant<PostgreSQLParser.Simple_selectContext>();

        return subqueryContext is not null;
    }


    private static bool TryGetFunctionContext(this PostgreSQLParser.A_exprContext? context,
        out PostgreSQLParser.Func_exprContext? funcExpr)
    {
        funcExpr = context.GetFirstDescendant<PostgreSQLParser.Func_exprContext>();

        return funcExpr is not null;
    }


    /// <summary>
    /// Expects a non-null context; a missing c_expr gives false.
    /// </summary>
    private static bool IsParamContext(this PostgreSQLParser.A_exprContext? context)
    {
        return context!.c_expr()?.param != null;
    }

    private static bool TryGetCaseExprContext(this PostgreSQLParser.A_exprContext? context,
        out PostgreSQLParser.Case_exprContext? caseExpr)
    {
        caseExpr = context.GetFirstDescendant<PostgreSQLParser.Case_exprContext>();

        return caseExpr is not null;
    }
}
