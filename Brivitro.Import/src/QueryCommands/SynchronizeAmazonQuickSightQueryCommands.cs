/*
 * Adapts the shared database query set to a source that is read without SQL. The object queries
 * keep every entry the base class builds, then append Source and Dataset entries whose query text
 * is empty, so those entries only name an object type. Counting tests IncludedTypesForCount while
 * fetching tests IncludedTypes, so a type can be counted without being fetched, or fetched without
 * being counted. Each per-category override is an iterator that yields one empty string, not an
 * empty sequence.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeAmazonQuickSightQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeAmazonQuickSightQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
        public override List<ImportQuery> CountObjectsQuery()
        {
            var synchronizeQueries = base.CountObjectsQuery();

            // Source is checked before Dataset, so with both included the list ends with Source
            // then Dataset after the base entries; with neither included, the base list comes back
            // unchanged.
            if (IncludedTypesForCount.Contains(FilterObjectType.Source))
            {
                synchronizeQueries.Add(new ImportQuery(FilterObjectType.Source, string.Empty));
            }
            if (IncludedTypesForCount.Contains(FilterObjectType.Dataset))
            {
                synchronizeQueries.Add(new ImportQuery(FilterObjectType.Dataset, string.Empty));
            }
            return synchronizeQueries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            var synchronizeQueries = base.GetObjectsQuery();
            // Same shape as the count path but gated on IncludedTypes; the entries are added to
            // the list that the base call returned.
            if (IncludedTypes.Contains(FilterObjectType.Source))
            {
                synchronizeQueries.Add(new ImportQuery(FilterObjectType.Source, string.Empty));
            }
            if (IncludedTypes.Contains(FilterObjectType.Dataset))
            {
                synchronizeQueries.Add(new ImportQuery(FilterObjectType.Dataset, string.Empty));
            }
            return synchronizeQueries;
        }
        /// <summary>
        /// Because this method uses yield, nothing runs until the sequence is enumerated, and
        /// enumeration always produces exactly one element, an empty string.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> RelationsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            yield return string.Empty;
        }
    }
}
