/*
 * Supplies query commands for a Power BI source on top of the database query commands, where no
 * returned text is a SQL statement. The object lists from the base class are extended with report,
 * dataset and dashboard entries according to the included types. Each catalog method answers with
 * either one empty string or nothing, and callers can tell the two apart by the count of entries.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Reports and datasets (and, for reading, dashboards) are added as entries with empty query
    /// text when those types are included. Among the catalog kinds, tables, relations, columns and
    /// parameters return a single empty string, which marks them as handled; the other kinds
    /// return nothing.
    /// </summary>
    public class SynchronizePowerBiQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizePowerBiQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Starts from the base class's count list and appends report and dataset entries only when
        /// IncludedTypesForCount contains them. Dashboards never get a count entry, so with all
        /// three types included just two entries are added.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            var importQueries = base.CountObjectsQuery();
            if (IncludedTypesForCount.Contains(FilterObjectType.Report))
            {
                importQueries.Add(new ImportQuery(FilterObjectType.Report, string.Empty));
            }

            if (IncludedTypesForCount.Contains(FilterObjectType.Dataset))
            {
                importQueries.Add(new ImportQuery(FilterObjectType.Dataset, string.Empty));
            }

            return importQueries;
        }

        /// <summary>
        /// Reads IncludedTypes, not IncludedTypesForCount, so the two sets decide independently.
        /// Appended entries follow the base list in the order report, dataset, dashboard.
        /// </summary>
        public override List<ImportQuery> GetObjectsQuery()
        {
            var importQueries = base.GetObjectsQuery();
            if (IncludedTypes.Contains(FilterObjectType.Report))
            {
                importQueries.Add(new ImportQuery(FilterObjectType.Report, string.Empty));
            }

            if (IncludedTypes.Contains(FilterObjectType.Dataset))
            {
                importQueries.Add(new ImportQuery(FilterObjectType.Dataset, string.Empty));
            }

            if (IncludedTypes.Contains(FilterObjectType.PowerBiDashboard))
            {
                importQueries.Add(new ImportQuery(FilterObjectType.PowerBiDashboard, string.Empty));
            }

            return importQueries;
        }

        /// <summary>
        /// Arrays are returned instead of iterators. A single empty string marks the kind as
        /// handled, and Array.Empty marks it as not handled.
        /// </summary>
        public override IEnumerable<string> GetTablesQuery()
        {
            return new[] { string.Empty };
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            return Array.Empty<string>();
        }

        public override IEnumerable<string> RelationsQuery()
        {
            return new[] { string.Empty };
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            return Array.Empty<string>();
        }

        /// <summary>
        /// The flag is ignored, and the result is one empty string either way.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            return new[] { string.Empty };
        }

        /// <summary>
        /// canReadParameters is ignored as well.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            return new[] { string.Empty };
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            return Array.Empty<string>();
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            return Array.Empty<string>();
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            return Array.Empty<string>();
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            return Array.Empty<string>();
        }

        public override IEnumerable<string> TriggersQuery()
        {
            return Array.Empty<string>();
        }

        /// <summary>
        /// Table counting is marked as handled, while view, procedure and function counts return
        /// nothing, matching the get queries.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            return new[] { string.Empty };
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            return Array.Empty<string>();
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            return Array.Empty<string>();
        }
    }
}
