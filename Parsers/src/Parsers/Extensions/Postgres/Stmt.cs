/*
 * Converts PostgreSQL parse-tree statement nodes into domain statements: GetStatements maps each
 * node through GetStatement, which picks a builder by the node's first child and falls back to
 * UnknownStatement for kinds it does not handle.
 */
using Parsers.Domain.Statements;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class Stmt
{
    internal static IEnumerable<IStatement>? GetStatements(this IList<StmtContext> contexts)
    {
        // Null and empty input both give null rather than an empty list.
        if(contexts is null || contexts.Count == 0) return null;

        var statements = new List<IStatement>(contexts.Count);

        foreach (var ctx in contexts)
        {
            var statement = ctx.GetStatement();
            statements.AddIfNotNull(statement);
        }

        return statements;
    }

    internal static IStatement? GetStatement(this StmtContext context)
    {
        if (context is null) return null;

        // Dispatch looks only at the first child, so an INSERT node there goes to
        // InsertStmt.GetInsert and anything unmatched keeps its position and full text in an
        // UnknownStatement.
        var typedContext = context.GetChild(0);

        var result = typedContext switch
        {
            InsertstmtContext insertContext => InsertStmt.GetInsert(insertContext),
            UpdatestmtContext updateContext => UpdateStmt.GetUpdate(updateContext),
            Create_tablestmtContext createContext => Create_tablestmt.GetStatement(createContext),
            CreateasstmtContext createAsContext => Createasstmt.GetCreateTable(createAsContext),
            SelectstmtContext selectContext => SelectStmt.GetStatement(selectContext),
            Rest_stmtContext restContext => RestStmt.GetStatement(restContext),
            MergestmtContext mergeContext => Mergestmt.GetMerge(mergeContext),
            _ => new UnknownStatement(context.GetPosition(), context.GetFullText(), typedContext)
        };

        return result;
    }
}
