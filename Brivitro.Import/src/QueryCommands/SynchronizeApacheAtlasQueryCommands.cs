/*
 * Builds import queries for an Apache Atlas source without any SQL text. Both object-list methods
 * start from a new empty list rather than the base result. They walk
 * FilterTypesStoredInTablesTable in its own order, and pair each included type with every string
 * the table query method yields. The table, column and parameter methods yield one empty string
 * and the rest yield no elements. As a result, each included table-stored type gets exactly one
 * entry with blank text, and the other categories contribute nothing.
 */
using System.Collections.Generic;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System.Linq;
using Brivitro.Import.Tools;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeApacheAtlasQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeApacheAtlasQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
        public override List<ImportQuery> CountObjectsQuery()
        {
            var queries = new List<ImportQuery>();

            // Example: with two types in FilterTypesStoredInTablesTable and only the second in
            // IncludedTypesForCount, the result holds one entry, that second type paired with an
            // empty query.
            foreach (var filterObjectType in FilterTypesStoredInTablesTable)
            {
                if (IncludedTypesForCount.Contains(filterObjectType))
                {
                    CountTablesQuery().ForEach(x => queries.Add(new ImportQuery(filterObjectType, x)));
                }
            }

            return queries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            var queries = new List<ImportQuery>();

            // Mirrors the count path but consults IncludedTypes and GetTablesQuery, so the fetch
            // list and the count list differ whenever the two inclusion sets differ.
            foreach (var filterObjectType in FilterTypesStoredInTablesTable)
            {
                if (IncludedTypes.Contains(filterObjectType))
                {
                    GetTablesQuery().ForEach(x => queries.Add(new ImportQuery(filterObjectType, x)));
                }
            }

            return queries;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> RelationsQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            return new[] { "" };
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            return new[] { "" };
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> TriggersQuery()
        {
            return new string[] { };
        }

        /// <summary>
        /// Returning one element is what gives each included type its entry in CountObjectsQuery;
        /// an empty array here would leave the count list empty.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            return new string[] { };
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            return new string[] { };
        }
    }
}
