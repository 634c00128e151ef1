/*
 * Supplies import queries for a source whose objects are not read through SQL. The count and read
 * lists come from the base class and are extended with entries that carry no query text for
 * datasets, dashboards and visualizations. Every catalog query override returns either one empty
 * string or no strings at all, so no SQL text is produced here. The count list and the read list
 * are each governed by their own set of included types.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Adds datasets (queries), dashboards and visualizations to the count and read lists only when
    /// those types are included. Their query text is empty because they are not read through SQL.
    /// </summary>
    public class SynchronizeRedashQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeRedashQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// The base list is extended, not replaced, so any database object kinds the base class
        /// adds stay in the list.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            var importQueries = base.CountObjectsQuery();
            // The count list tests IncludedTypesForCount, while GetObjectsQuery tests
            // IncludedTypes, so a type can be counted without being read, or read without being
            // counted.
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.Dataset))
            {
                // Entries are appended in a fixed order after the base ones; for example, with
                // Dataset and Visualization included, two entries are added, Dataset first.
                importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Dataset, string.Empty));
            }

            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.Dashboard))
            {
                importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Dashboard, string.Empty));
            }

            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.Visualization))
            {
                importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Visualization, string.Empty));
            }
            return importQueries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            var importQueries = base.GetObjectsQuery();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Dataset))
            {
                importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Dataset, string.Empty));
            }

            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Dashboard))
            {
                importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Dashboard, string.Empty));
            }

            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Visualization))
            {
                importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Visualization, string.Empty));
            }

            return importQueries;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            // One empty element is yielded, so enumerating this gives a single item, unlike
            // overrides such as GetViewsQuery that yield nothing.
            yield return string.Empty;
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            // Yields an empty sequence, so a caller enumerating it gets no items.
            yield break;
        }

        public override IEnumerable<string> RelationsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            yield break;
        }

        /// <summary>
        /// The flag is ignored; the result is one empty string either way.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return string.Empty;
        }

        /// <summary>
        /// As with columns, the flag has no effect on the single empty result.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield break;
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield break;
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield break;
        }

        /// <summary>
        /// Table counts yield one empty string, while view, function and procedure counts yield
        /// none.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield break;
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            // Dependencies, like triggers and relations, give no strings.
            yield break;
        }
    }
}
