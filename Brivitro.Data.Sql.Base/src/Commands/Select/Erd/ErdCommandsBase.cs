/*
 * Runs read-only ERD queries for a diagram area and maps the result rows into model objects. Each
 * public method gets its command from GetCommand, keyed by its own method, binds any area or table
 * values, and runs the command for one object or a list. Lists of table ids go in as comma-joined
 * text through AddCustomParameter rather than as bound parameters, and "-1" replaces a missing or
 * empty list. Each async variant passes the name of its sync twin, so both run the same command.
 * Some queries keep only the first row per TableId.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Select.Erd;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Erd;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Commands.Select.Erd
{
    /// <summary>
    /// The connection type is generic, so the same queries run over any DbConnection provider the
    /// base class is built for.
    /// </summary>
    public class ErdCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IErdCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The configuration and the "Select.Erd" string are both passed through unchanged to
        /// CommandsBase.
        /// </summary>
        public ErdCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Select.Erd")
        {
        }

        public List<ErdNodeObject> GetDataByAreaId(int? areaId, DbTransaction transaction = null)
        {
            // GetCurrentMethod hands GetCommand this method's reflection info, so renaming the
            // method changes the lookup key. A null areaId is passed through as the int? parameter
            // value.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteForObjects<ErdNodeObject, int?>("area_id", areaId);
        }

        public List<ErdNode> GetExistingErdNodesByAreaId(int areaId, DbTransaction transaction = null)
        {
            // The area id is non-nullable here, so the parameter is always set to a real value.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteForObjects<ErdNode, int>("area_id", areaId);
        }

        public List<ErdNodeColumn> GetExistingErdColumnsByAreaId(int areaId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteForObjects<ErdNodeColumn, int>("area_id", areaId);
        }

        public List<RelationLinkObject> GetDataByArea(int? areaId, DbTransaction transaction = null)
        {
            // This uses the same "area_id" binding as GetDataByAreaId but maps the rows to
            // RelationLinkObject.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                   .ExecuteForObjects<RelationLinkObject, int?>("area_id", areaId);
        }

        public List<ErdTableObject> GetAllDocsTablesAndViewsOutsideAreaOnErd(List<int> tableIds, DbTransaction transaction = null)
        {
            // IDS is spliced in as text, such as "4, 9" for ids 4 and 9, with no bound parameter.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjects<ErdTableObject>();
        }

        public async Task<List<ErdTableObject>> GetAllDocsTablesAndViewsOutsideAreaOnErdAsync(List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Inside an async method, GetCurrentMethod returns the generated state-machine method
            // instead of this one, so nameof of the sync method is used to get the same command.
            return await GetCommand(nameof(GetAllDocsTablesAndViewsOutsideAreaOnErd), transaction)
                .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjectsAsync<ErdTableObject>(cancellationToken);
        }

        public List<ErdTableObject> GetTablesAndViewsOutsideAreaOnErd(List<int> databaseIds, List<int> tableIds, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter($"DATABASE_IDS", string.Join(",", databaseIds))
                .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                .ExecuteForObjects<ErdTableObject>();
        }
        public async Task<List<ErdTableObject>> GetTablesAndViewsOutsideAreaOnErdAsync(List<int> databaseIds, List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Binds the same two text parameters as the sync version, in the same order.
            return await GetCommand(nameof(GetTablesAndViewsOutsideAreaOnErd), transaction)
                  .AddCustomParameter($"DATABASE_IDS", string.Join(",", databaseIds))
                  .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                  .ExecuteForObjectsAsync<ErdTableObject>(cancellationToken);
        }

        public ErdTableObject GetTableAsErdTableObject(int tableId, DbTransaction transaction = null)
        {
            // Returns a single mapped object instead of a list, for one table_id.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .ExecuteForObject<ErdTableObject>();
        }

        public List<ErdTableWithAreaObject> GetTablesAndViewsIgnoredOnErd(int areaId, List<int> tableIds, DbTransaction transaction = null)
        {
            var objects = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                .AddParameter("area_id", areaId)
                .ExecuteForObjects<ErdTableWithAreaObject>();
            // A null or empty result comes back unchanged, so callers must still handle null.
            if (objects == null || objects.Count == 0)
            {
                return objects;
            }
            // Grouping keeps each TableId's first row in result order. For example, rows with
            // TableId 5, 5, 7 become two rows, and the first row with 5 is the one kept.
            return objects
                .GroupBy(x => x.TableId)
                .Select(x => x.First())
                .ToList();
        }

        public async Task<List<ErdTableWithAreaObject>> GetTablesAndViewsIgnoredOnErdAsync(int areaId, List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Uses the sync method's command name and the same de-duplication, so both variants
            // return the same shape of data.
            var objects = await GetCommand(nameof(GetTablesAndViewsIgnoredOnErd), transaction)
                        .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                        .AddParameter("area_id", areaId)
                        .ExecuteForObjectsAsync<ErdTableWithAreaObject>(cancellationToken);
            if (objects == null || objects.Count == 0)
            {
                return objects;
            }
            return objects
                .GroupBy(x => x.TableId)
                .Select(x => x.First())
                .ToList();
        }

        public List<ErdTableObject> GetTablesWithInterAreaRelation(int areaId, List<int> tableIds, DbTransaction transaction = null)
        {
            var objects = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                .AddParameter("area_id", areaId)
                .ExecuteForObjects<ErdTableObject>();
            if (objects == null || objects.Count == 0)
            {
                return objects;
            }
            // Same first-row-per-TableId rule as the ignored-tables query, applied to
            // ErdTableObject rows.
            return objects.GroupBy(x => x.TableId)
                .Select(x => x.First())
                .ToList();
        }

        public async Task<List<ErdTableObject>> GetTablesWithInterAreaRelationAsync(int areaId, List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // The async path repeats the null or empty shortcut before grouping.
            var objects = await GetCommand(nameof(GetTablesWithInterAreaRelation), transaction)
                          .AddCustomParameter($"IDS", GetTableIdsAsParameter(tableIds))
                          .AddParameter("area_id", areaId)
                          .ExecuteForObjectsAsync<ErdTableObject>(cancellationToken);
            if (objects == null || objects.Count == 0)
            {
                return objects;
            }
            return objects
                .GroupBy(x => x.TableId)
                .Select(x => x.First())
                .ToList();
        }

        public List<RelationLinkObject> GetDataByRelationsWithOtherArea(int areaId, DbTransaction transaction = null)
        {
            // The non-nullable areaId is bound through the int? overload, so the parameter is
            // typed like the nullable area queries.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<RelationLinkObject, int?>("area_id", areaId)
                ;
        }

        public List<RelationLinkObject> GetDataBySavedNodesInArea(int areaId, DbTransaction transaction = null)
        {
            // This has the same binding as GetDataByRelationsWithOtherArea and differs only in the
            // command that its method key selects.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<RelationLinkObject, int?>("area_id", areaId)
                ;
        }

        public List<ErdNodeColumnObject> GetErdNodeColumns(int areaId, int tableId, DbTransaction transaction = null)
        {
            // Both values are bound as named parameters, narrowing the column rows to one table
            // within the area.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
               .AddParameter("area_id", areaId)
               .AddParameter("table_id", tableId)
               .ExecuteForObjects<ErdNodeColumnObject>();
        }

        public List<ErdNodeColumnObject> GetAllErdNodeColumnsByAreaId(int areaId, DbTransaction transaction = null)
        {
            // This has the same area binding as GetErdNodeColumns but no table filter, so it
            // returns the columns of every node in the area.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", areaId)
                .ExecuteForObjects<ErdNodeColumnObject>();
        }

        private string GetTableIdsAsParameter(List<int> tableIds)
        {
           // For [3, 8] the result is "3, 8". Null or an empty list gives "-1", so the spliced IDS
           // value is never empty.
           return (tableIds != null && tableIds.Count != 0) ? string.Join(", ", tableIds) : "-1";
        }

        public List<ErdPostIt> GetPostItsByAreaId(int areaId, DbTransaction transaction = null)
        {
            // Binds area_id through the typed int overload and maps each row to ErdPostIt.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteForObjects<ErdPostIt, int>("area_id", areaId);
        }
    }
}
