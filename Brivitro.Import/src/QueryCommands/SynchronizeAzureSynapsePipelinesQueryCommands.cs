using Brivitro.Import.Interfaces;
using System.Collections.Generic;
using Brivitro.Import.Models;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Azure Synapse pipelines queries do not use any query from database; like Azure Data
    /// Factory, every query text is empty and only the object kinds differ.
    /// </summary>
    public class SynchronizeAzureSynapsePipelinesQueryCommands : SynchronizeAzureDataFactoryQueryCommands
    {
        public SynchronizeAzureSynapsePipelinesQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Each included type adds one empty query, in the fixed order Pipeline, Dataset,
        /// RuntimeSources, RuntimeSinks. Reading uses the same entries.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            var queries = new List<ImportQuery>();
            if (IncludedTypes.Contains(FilterObjectType.Pipeline)) queries.Add(new ImportQuery(FilterObjectType.Pipeline, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.Dataset)) queries.Add(new ImportQuery(FilterObjectType.Dataset, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.RuntimeSources)) queries.Add(new ImportQuery(FilterObjectType.RuntimeSources, string.Empty));
            if (IncludedTypes.Contains(FilterObjectType.RuntimeSinks)) queries.Add(new ImportQuery(FilterObjectType.RuntimeSinks, string.Empty));
            return queries;
        }
    }
}
