/*
 * Reads a FROM clause in two ways: as the list of plain tables it names, and as a map of derived
 * tables built from its table references using the CTE data passed in. A missing clause gives an
 * empty result in both cases.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions.Postgres;

namespace Parsers.Extensions.Postgres
{

    internal static class FromClause
    {
        internal static IList<Table> GetTables(this PostgreSQLParser.From_clauseContext? context)
        {
            if (context is null)
                return Array.Empty<Table>();

            // results to sql select anything_in_here;
            var derivedInstances = context.GetEveryChildExcept<PostgreSQLParser.Table_instanceContext, PostgreSQLParser.Select_as_derived_tableContext>();

            // results to a null -> select not related to tables... ?
            if (derivedInstances is null)
                return Array.Empty<Table>();


            List<Table> tables = new(derivedInstances.Count);

            foreach (var instance in derivedInstances)
            {
                // One table is added per instance, in the order the instances were collected.
                tables.Add(instance.GetTable());
            }

            return tables;
        }

        internal static Dictionary<string, Query> GetDerivedTables(this PostgreSQLParser.From_clauseContext? context,
            Dictionary<string, Query> cteData)
        {
            // The call-stack cap is checked before descending into the table references.
            Helpers.CallStackHelper.ThrowIfAboveCallStackCap(context);

            PostgreSQLParser.Table_refContext[]? tableRefs = context?.from_list()?.table_ref();


            if (tableRefs is null)
                return new Dictionary<string, Query>();

            return tableRefs.GetDerivedTables(cteData);
        }

    }
}
