/*
 * Converts a PostgreSQL SELECT statement node into a Query, or into a SelectInto statement for
 * SELECT ... INTO. CTEs from the statement's WITH clause are merged with any CTEs passed in from
 * an enclosing procedure step. The merged map is then handed to the first select clause outside
 * the WITH clauses.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class SelectStmt
{
    internal static Query? GetQuery(
        this SelectstmtContext? context,
        Dictionary<string, Query>? cteDefinedInProcedureStep = null)
    {
        // Only the first select clause found outside WITH clauses is used.
        var selectContext = context?.GetFirstDescendantExcept<Select_clauseContext, With_clauseContext>()!;
        // MergeWith is called even when there is no WITH clause, so the procedure-step CTEs still
        // reach the query.
        var ctedata = (context?.GetFirstDescendant<With_clauseContext>()
            ?.GetCteData())
            .MergeWith(cteDefinedInProcedureStep!);

        return selectContext?.GetQuery(ctedata);
    }

    internal static IStatement GetStatement(this SelectstmtContext context)
    {
        // Only the first simple select outside WITH clauses is checked. Its select_into node marks
        // the SELECT ... INTO form.
        var simpleSelect = context.GetFirstDescendantExcept<Simple_selectContext, With_clauseContext>();
        var intoClause = simpleSelect?.select_into;

        if (intoClause == null)
        {
            return context.GetQuery();
        }

        var insertedTableName = intoClause.opttempTableName()?.qualified_name();
        var schemaInto = insertedTableName.GetTableSchema();

        // The INTO target is built from only its name and schema. The second argument is empty and
        // the last two are null.
        var table = Table.New(insertedTableName.GetTableName(), string.Empty, schemaInto, null, null);
        // The query is built without procedure-step CTEs, because this method takes none.
        var query = context.GetQuery();

        return new SelectInto(
            table,
            query,
            context.GetPosition(),
            context.GetFullText());
    }
}
