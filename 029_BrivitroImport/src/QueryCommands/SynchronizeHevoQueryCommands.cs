using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Hevo is read through its REST API, not with SQL: every query text is empty and only the
    /// object type of each ImportQuery matters.
    /// </summary>
    public class SynchronizeHevoQueryCommands : SynchronizeDatabaseQueryCommands
    {
        private static readonly FilterObjectType[] objectTypes =
        {
            FilterObjectType.HevoSources,
            FilterObjectType.HevoTransformations,
            FilterObjectType.HevoDatasets,
            FilterObjectType.HevoMappings,
            FilterObjectType.HevoDestinations
        };

        public SynchronizeHevoQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// One entry with empty text per object type of this source that is included for counting.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            var importQueries = new List<ImportQuery>();
            foreach (var objectType in objectTypes)
            {
                if (IncludedTypesForCount.Contains(objectType))
                {
                    importQueries.Add(new ImportQuery(objectType, string.Empty));
                }
            }
            return importQueries;
        }

        /// <summary>
        /// One entry with empty text per object type of this source that is included for import.
        /// </summary>
        public override List<ImportQuery> GetObjectsQuery()
        {
            var importQueries = new List<ImportQuery>();
            foreach (var objectType in objectTypes)
            {
                if (IncludedTypes.Contains(objectType))
                {
                    importQueries.Add(new ImportQuery(objectType, string.Empty));
                }
            }
            return importQueries;
        }

        public override IEnumerable<string> RelationsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield break;
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            yield break;
        }
    }
}
