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
        /// <summary>
        /// This class derives from the Cassandra commands, but it replaces both object lists and
        /// every query text.
        /// </summary>
        public SynchronizeAzureDataFactoryQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
        /// <summary>
        /// Counting filters by IncludedTypes, not IncludedTypesForCount. Each included type adds
        /// one empty query, in the fixed order Structure, LinkedService, ManagedVirtualNetwork,
        /// IntegrationRuntime.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            var queries = new List<ImportQuery>();
            if (IncludedTypes.Contains(FilterObjectType.Structure)) queries.Add(new ImportQuery(FilterObjectType.Structure, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.LinkedService)) queries.Add(new ImportQuery(FilterObjectType.LinkedService, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.ManagedVirtualNetwork)) queries.Add(new ImportQuery(FilterObjectType.ManagedVirtualNetwork, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.IntegrationRuntime)) queries.Add(new ImportQuery(FilterObjectType.IntegrationRuntime, string.Empty));
            return queries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            // Counting and reading use identical entries. Each call builds a new list, so callers
            // may change the list they get.
            return CountObjectsQuery();
        }

        /// <summary>
        /// Unlike an empty array, every query kind below yields one empty string. Consumers
        /// therefore still iterate once per kind.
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
