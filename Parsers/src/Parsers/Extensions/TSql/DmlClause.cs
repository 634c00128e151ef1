/*
 * Dispatches a DML clause node by its concrete parse-tree type to the insert, select, update or
 * merge builder, falling back to an UnknownStatement that wraps the node.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class DmlClause
{
    internal static IStatement GetStatement(this TSqlParser.Dml_clauseContext ctx) =>
        ctx switch
        {
            TSqlParser.InsertDmlContext insertDml => insertDml.GetInsert()!,
            TSqlParser.SelectDmlContext selectDml => selectDml.GetStatement()!,
            TSqlParser.UpdateDmlContext updateDml => updateDml.GetUpdate()!,
            TSqlParser.MergeDmlContext mergeDml => mergeDml.GetMerge()!,
            _ => new UnknownStatement(ctx),
        };
}
