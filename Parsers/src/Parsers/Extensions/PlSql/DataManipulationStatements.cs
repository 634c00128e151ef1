/*
 * Maps a parsed PL/SQL data manipulation statement to a domain statement by matching the runtime
 * type of its parser context and handing the inner delete, insert, merge, select or update node to
 * the builder for that kind.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

/// <summary>
/// Select alone goes through a static method on SelectStatement; the other kinds use extension
/// methods on their inner contexts.
/// </summary>
internal static class DataManipulationStatements
{
    /// <summary>
    /// A null context yields null despite the non-nullable return type; unrecognised kinds become
    /// UnknownStatement.
    /// </summary>
    internal static IStatement GetStatement(this PlSqlParser.Data_manipulation_language_statementsContext? ctx)
        => ctx switch
        {
            null => null!,
            PlSqlParser.DeleteContext d => d.delete_statement().GetDelete(),
            PlSqlParser.InsertContext i => i.insert_statement().GetInsert(),
            PlSqlParser.MergeContext m => m.merge_statement().GetMerge(),
            PlSqlParser.SelectContext s => SelectStatement.GetStatement(s.select_statement()),
            PlSqlParser.UpdateContext u => u.update_statement().GetUpdate(),
            _ => new UnknownStatement(ctx)
        };
}
