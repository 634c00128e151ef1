/*
 * Provides Azure Data Factory import queries on top of the Cassandra query commands, overriding
 * both object-list methods and every per-category query. The object list is built only from the
 * included object types. The fetch list is the count list built again, so both hold the same types
 * in the same order. Each per-category override returns a one-element array holding an empty
 * string, so every category yields exactly one blank query and none yields nothing.
 */
using Brivitro.Import.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Models;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    ///  Azure DataFactory queries do not use any query from database.
    /// </summary>
    public class SynchronizeAzureDataFactoryQueryCommands : SynchronizeCassandraQueryCommands
    {
        public SynchronizeAzureDataFactoryQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
        /// <summary>
        /// Counting filters by IncludedTypes, not IncludedTypesForCount. Each included type adds
        /// one empty query, in the fixed order ADFPipeline, ADFDataset, ADFSourceDataset,
        /// ADFSinkDataset, the types the reader reads.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            // A new list is built on each call, so a caller that changes one returned list does
            // not affect later calls. With only ADFDataset and ADFSinkDataset included, the result
            // is those two entries in that order.
            var queries = new List<ImportQuery>();
            if (IncludedTypes.Contains(FilterObjectType.ADFPipeline)) queries.Add(new ImportQuery(FilterObjectType.ADFPipeline, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.ADFDataset)) queries.Add(new ImportQuery(FilterObjectType.ADFDataset, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.ADFSourceDataset)) queries.Add(new ImportQuery(FilterObjectType.ADFSourceDataset, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.ADFSinkDataset)) queries.Add(new ImportQuery(FilterObjectType.ADFSinkDataset, string.Empty));
            return queries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            // Delegating means fetching also ignores IncludedTypesForCount, as counting does, and
            // each call returns its own separate list.
            return CountObjectsQuery();
        }

        /// <summary>
        /// Returns a one-element array, not an empty one; the same holds for every override below,
        /// unlike the Apache Atlas commands, which return empty arrays for the categories they
        /// skip.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            return new[] { "" };
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            return new[] { "" };
        }

        public override IEnumerable<string> RelationsQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> TriggersQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            return new[] { "" };
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            return new[] { "" };
        }
    }
}
