/*
 * Builds the query lists used to count and read database objects during synchronization. In this
 * base class every per-object query method yields a single empty string, and subclasses override
 * them to supply real query text. CountObjectsQuery and GetObjectsQuery check which object types
 * are requested and wrap each string from the matching method in an ImportQuery tagged with that
 * type. SetRestrictionsForTables and SetRestrictionsForProcedures store an In or NotIn list of
 * object names in public properties. All type and filter information comes from the
 * ISynchronizeParameters passed to the constructor.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Import.DatabaseProvider;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;


namespace Brivitro.Import.Tools
{
    public class SynchronizeDatabaseQueryCommands
    {
        public ISynchronizeParameters SynchronizeParameters { get; }
        public virtual Restrictions RestrictionsForTables { get; set; }
        public virtual Restrictions RestrictionsForProcedures { get; set; }
        /// <summary>
        /// Recomputed from SynchronizeParameters on every read, and CountObjectsQuery reads it up
        /// to five times.
        /// </summary>
        public virtual IEnumerable<FilterObjectTypeEnum.FilterObjectType> IncludedTypesForCount => SynchronizeParameters.GetFilterTypes();
        /// <summary>
        /// Rebuilds a new list from the filter on each access, and GetObjectsQuery reads it five
        /// times.
        /// </summary>
        public virtual IEnumerable<FilterObjectTypeEnum.FilterObjectType> IncludedTypes => SynchronizeParameters.Filter.GetIncludedTypes(SynchronizeParameters.Type).ToList();
        /// <summary>
        /// Stores the reference unchecked, so a null only fails later, when a type property or
        /// restriction setter dereferences it.
        /// </summary>
        public SynchronizeDatabaseQueryCommands(ISynchronizeParameters synchronizeParameters)
        {
            this.SynchronizeParameters = synchronizeParameters;
        }

        /// <summary>
        /// Each default query method yields exactly one empty string. Without an override, every
        /// included type therefore gets one ImportQuery with empty text.
        /// </summary>
        public virtual IEnumerable<string> CountTablesQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> CountViewsQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> CountProceduresQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> CountFunctionsQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> GetTablesQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> GetViewsQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> GetProceduresQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> GetFunctionsQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> RelationsQuery()
        {
            yield return "";
        }

        /// <summary>
        /// The flag is ignored here and only matters to overrides.
        /// </summary>
        public virtual IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return "";
        }

        public virtual IEnumerable<string> TriggersQuery()
        {
            yield return "";
        }

        public virtual IEnumerable<string> UniqueConstraintsQuery()
        {
            yield return "";
        }

        /// <summary>
        /// As with ColumnsQuery, the flag has no effect in the base version.
        /// </summary>
        public virtual IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return "";
        }

        public virtual IEnumerable<string> DependenciesQuery()
        {
            yield return "";
        }

        /// <summary>
        /// Delegates to RestrictionsForQueries and is virtual, so a subclass can change how the
        /// names are joined.
        /// </summary>
        protected virtual string JoinObjectsNames(IEnumerable<ObjectRow> rows)
        {
            return RestrictionsForQueries.JoinObjectsNames(rows);
        }

        public virtual List<ImportQuery> CountObjectsQuery()
        {
            List<ImportQuery> importQueries = new List<ImportQuery>();

            // Table and TemporaryTable both draw on CountTablesQuery. When both types are
            // included, the same query strings are added twice, once under each tag.
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                CountTablesQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Table, x)));
            }
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.TemporaryTable))
            {
                CountTablesQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.TemporaryTable, x)));
            }
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                CountViewsQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.View, x)));
            }
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.StoredProcedure))
            {
                CountProceduresQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.StoredProcedure, x)));
            }
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.Function))
            {
                CountFunctionsQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Function, x)));
            }

            // Entries follow the order of the checks: tables, temporary tables, views, procedures,
            // functions. The list is empty when none of these types is included.
            return importQueries;
        }


        public virtual List<ImportQuery> GetObjectsQuery()
        {
            List<ImportQuery> importQueries = new List<ImportQuery>();

            // As with counting, Table and TemporaryTable both use GetTablesQuery, so the same
            // strings can appear under two tags.
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                GetTablesQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Table, x)));
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.TemporaryTable))
            {
                GetTablesQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.TemporaryTable, x)));
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                GetViewsQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.View, x)));
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.StoredProcedure))
            {
                GetProceduresQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.StoredProcedure, x)));
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Function))
            {
                GetFunctionsQuery()
                    .ForEach(x => importQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Function, x)));
            }

            // Same ordering as CountObjectsQuery, and empty when no listed type is included.
            return importQueries;
        }

        public void SetRestrictionsForProcedures(IEnumerable<ObjectRow> procedureObjects)
        {
            // procedureObjects is enumerated several times (two counts, then the chosen filter).
            // It must yield the same rows on every pass.
            IEnumerable<ObjectRow> inRange = procedureObjects.Where(x => x.ToSynchronize);

            // Chooses the shorter name list. The total is halved with integer division, so with 10
            // objects and 5 selected, 5 >= 5 gives NotIn over the 5 unselected names. With 4
            // selected, 4 < 5 gives In over those 4. With no rows, 0 >= 0 picks NotIn over an
            // empty name set.
            if (inRange.Count() >= procedureObjects.Count() / 2)
            {
                IEnumerable<ObjectRow> notInRange = procedureObjects.Where(x => !x.ToSynchronize);
                RestrictionsForProcedures = new Restrictions
                {
                    Type = RestrictionType.NotIn,
                    Restriction = JoinObjectsNames(notInRange),
                    DatabaseType = SynchronizeParameters.Type
                };
            }
            else
            {
                RestrictionsForProcedures = new Restrictions
                {
                    Type = RestrictionType.In,
                    Restriction = JoinObjectsNames(inRange),
                    DatabaseType = SynchronizeParameters.Type
                };
            }
        }

        /// <summary>
        /// Same rule as SetRestrictionsForProcedures, but it writes RestrictionsForTables.
        /// </summary>
        public void SetRestrictionsForTables(IEnumerable<ObjectRow> tableObjects)
        {
            IEnumerable<ObjectRow> inRange = tableObjects.Where(x => x.ToSynchronize);

            // With 7 rows the bar is 7 / 2 = 3. Three or more selected tables give NotIn; fewer
            // give In over the selected ones.
            if (inRange.Count() >= tableObjects.Count() / 2)
            {
                IEnumerable<ObjectRow> notInRange = tableObjects.Where(x => !x.ToSynchronize);
                RestrictionsForTables = new Restrictions
                {
                    Type = RestrictionType.NotIn,
                    Restriction = JoinObjectsNames(notInRange),
                    DatabaseType = SynchronizeParameters.Type
                };
            }
            else
            {
                RestrictionsForTables = new Restrictions
                {
                    Type = RestrictionType.In,
                    Restriction = JoinObjectsNames(inRange),
                    DatabaseType = SynchronizeParameters.Type
                };
            }
        }
    }

}
