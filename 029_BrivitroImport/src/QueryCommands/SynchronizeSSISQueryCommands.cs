using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Integration Services packages are read from their package files, not with SQL: one query
    /// with empty text reads every package.
    /// </summary>
    public class SynchronizeSSISQueryCommands : SynchronizeDatabaseQueryCommands
    {
        private static readonly FilterObjectType[] objectTypes =
        {
            FilterObjectType.SSISPackage
        };

        public SynchronizeSSISQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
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
