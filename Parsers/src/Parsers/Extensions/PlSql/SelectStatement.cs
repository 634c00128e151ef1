/*
 * Turns a PL/SQL select statement node into a Query, or into the result of GetSelectInto when its
 * query block has an INTO clause. GetStatement gathers this statement's CTEs and merges them with
 * any passed down from an enclosing query. It then builds the main Select and the union branches
 * against that merged map and packs them into one Query. IsNotStandalone tells whether the select
 * sits inside procedural or package code.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.PlSql;

internal static class SelectStatement
{
    internal static IStatement GetStatement(this PlSqlParser.Select_statementContext context, Dictionary<string, Query> ctesDefinedEarlier = null)
    {
        if (context == null)
            return null;

        // Nested selects re-enter this method, for example through derived tables in TableRefAux,
        // so depth is capped before any work.
        CallStackHelper.ThrowIfAboveCallStackCap(context);

        // With no WITH clause the empty collection is used, and the CTEs handed in from an outer
        // query are still merged in.
        var ctesDefined = (context.GetEveryChildExcept<PlSqlParser.Factoring_elementContext, PlSqlParser.Factoring_elementContext>()?.GetCteData() ?? [])
            .MergeWith(ctesDefinedEarlier);

        // Query blocks inside the subquery factoring clause are excluded, so a CTE body is never
        // taken as the main query.
        var queryContext = context.GetFirstDescendantExcept<PlSqlParser.Query_blockContext, PlSqlParser.Subquery_factoring_clauseContext>();
        
        var select = queryContext.GetMainSelect(ctesDefined) ?? Select.Empty;

        var resultColumns = select.Columns.IntoResultColumns();

        var (unionKeywords, unionSelects) = context
            .GetEveryChildExcept<PlSqlParser.Subquery_operation_partContext, PlSqlParser.Subquery_factoring_clauseContext, PlSqlParser.Subquery_basic_elementsContext, PlSqlParser.Subquery_operation_partContext>()
            .GetUnionsData(ctesDefined);

        // The main select's columns define the output; union branch columns are attached to them.
        resultColumns.AssignUnionColumns(unionSelects);
        
        // The main select takes index 0, followed by the union selects in source order.
        var unionsIncludingMain = new List<Select>(unionSelects.Count + 1) { select };
        unionsIncludingMain.AddRange(unionSelects);
        
        var query = new Query(resultColumns, unionKeywords, unionsIncludingMain, ctesDefined, context.GetFullText(), context.GetPosition());

        var into = queryContext?.into_clause()?.GetSelectInto(query);

        return into != null ? into : query;
    }
    
    /// <summary>
    /// True when the parent is not a SelectContext, or when TryGetParentOfType finds a procedure
    /// body, function body, anonymous block, package body or package.
    /// </summary>
    internal static bool IsNotStandalone(this PlSqlParser.Select_statementContext ctx)
    {
        var isInProcedureBody = ctx.TryGetParentOfType<PlSqlParser.Create_procedure_bodyContext>(out _);
        var isInAnonymousBlock = ctx.TryGetParentOfType<PlSqlParser.Anonymous_blockContext>(out _);
        var isInFunctionBody = ctx.TryGetParentOfType<PlSqlParser.Create_function_bodyContext>(out _);
        var isInPackage = ctx.TryGetParentOfType<PlSqlParser.Create_package_bodyContext>(out _)
                          || ctx.TryGetParentOfType<PlSqlParser.Create_packageContext>(out _);
        
        return ctx.Parent is not PlSqlParser.SelectContext
               || isInProcedureBody
               || isInFunctionBody
               || isInAnonymousBlock
               || isInPackage;
    }
}
