/*
 * Adapts the database synchronization query commands for SharePoint lists. Counting keeps the base
 * queries and, when tables are counted, adds a table entry with no query text. Listing objects
 * returns the base result unchanged. The older per-kind query methods return either one empty
 * string or nothing, so none of them carries query text.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using System.Collections.Generic;
using System.Linq;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeSharePointListsQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeSharePointListsQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters) { }


        public override List<ImportQuery> CountObjectsQuery()
        {
            var results = base.CountObjectsQuery();
            // The table entry is added at most once, after the base entries, and its query string
            // is empty rather than SQL.
            if (IncludedTypesForCount.Contains(FilterObjectType.Table))
                results.Add(new ImportQuery(FilterObjectType.Table, string.Empty));
            return results;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            return base.GetObjectsQuery();
        }

        #region Obsolete
        /// <summary>
        /// This returns exactly one empty string instead of an empty sequence, so a caller that
        /// loops over it runs once.
        /// </summary>
        public override IEnumerable<string> GetTablesQuery() 
        {
            yield return "";
        }

        public override IEnumerable<string> GetViewsQuery() => new List<string>();

        public override IEnumerable<string> RelationsQuery() => new List<string>();

        public override IEnumerable<string> UniqueConstraintsQuery() => new string[] { };

        /// <summary>
        /// Like GetTablesQuery, this returns a single empty item, and getComputedFormula has no
        /// effect.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return "";
        }

        /// <summary>
        /// canReadParameters has no effect here, and the result is always an empty list.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true) => new List<string>();

        public override IEnumerable<string> GetFunctionsQuery() => new List<string>();

        public override IEnumerable<string> GetProceduresQuery() => new List<string>();

        public override IEnumerable<string> CountFunctionsQuery() => new List<string>();

        public override IEnumerable<string> CountProceduresQuery() => new List<string>();

        public override IEnumerable<string> TriggersQuery() => new List<string>();

        public override IEnumerable<string> CountTablesQuery() => new List<string>();

        public override IEnumerable<string> CountViewsQuery() => new List<string>();

        public override IEnumerable<string> DependenciesQuery() => new List<string>();
        #endregion
    }
}
