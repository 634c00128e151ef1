using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Base for the sources that are not read with SQL (REST APIs, web services, object models,
    /// package files): every query text is empty and only the object type of each ImportQuery matters.
    /// Relations, unique constraints, triggers and dependencies have no query.
    /// </summary>
    public class ApiSourceQueryCommands : SynchronizeDatabaseQueryCommands
    {
        private readonly FilterObjectType[] objectTypes;

        /// <param name="objectTypes">The object types of this source, in the order they are read.</param>
        public ApiSourceQueryCommands(ISynchronizeParameters synchronizeParameters, params FilterObjectType[] objectTypes) : base(synchronizeParameters)
        {
            this.objectTypes = objectTypes;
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
