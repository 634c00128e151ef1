/*
 * Resolves a PL/SQL atom node to a Column by checking its child nodes in a fixed order and
 * delegating to the matching child's own GetColumn. A subquery atom goes through SelectStatement
 * and becomes a Query-typed column whose source lists the subquery's result columns.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PlSqlParser;

namespace Parsers.Extensions.PlSql;

internal static class Atom
{
    /// <summary>
    /// The order of the arms decides which child wins when several are present, and only a column
    /// name receives the source table. A datatype atom prefers its first quoted string and
    /// otherwise falls back to a reference named by its bind variable or identifier.
    /// </summary>
    internal static Column GetColumn(this AtomContext context, Table source = null) => context switch
    {
        _ when context is null => Column.Empty,
        _ when context.constant() is not null => Column.NewConstant(
            context.GetText().RemoveWrappedQuotes().RemoveBackslashBeforeSpecial()),
        _ when context.expression() is not null => context.expression().GetColumn(),
        _ when context.sequence_value() is not null => context.sequence_value().GetColumn(),
        _ when context.column_name() is not null => context.column_name().GetColumn(source),
        _ when context.function_call() is not null => context.function_call().GetColumn(),
        _ when context.datatype() is not null => context.datatype().quoted_string()?.FirstOrDefault()?.GetColumn() ??
                                                 Column.NewReference(
                                                     name: context.datatype().bindvar_or_regular_id()?.GetFullText()
                                                         .RemoveWrapping().RemoveColons()),
        _ when context.select_statement() is not null => context.select_statement().GetSubqueryColumn(),
        _ => Column.Empty
    };

    private static Column GetSubqueryColumn(this Select_statementContext ctx)
    {
        var resultContext = SelectStatement.GetStatement(ctx) as Query ?? Query.Empty;

        var column = new Column
        {
            Type = ColumnType.Query,
            Def = resultContext.Selects[0].Body,
            Position = ctx.GetPosition()
        };
        column.Source.Columns.AddRangeIfNotNull(resultContext.ResultColumns);

        return column;
    }
}
