/*
 * Reads and writes table-like objects (tables, views and structures) and their documentation
 * context. Two paths are used. EF Core LINQ queries over context join Tables to Databases, domain
 * and area links and columns, and produce candidate lists and counts. The static Commands serve
 * most other reads and all writes. Write methods catch exceptions, report them through
 * GeneralExceptionHandling or a handler the caller gives, and return false, null or -1 instead of
 * throwing. The summary Update method shares per-object caches in CommonFunctionsPanels with other
 * panels to decide which history rows to write. The lineage and synchronization helpers match
 * imported objects either by external id or by schema and name.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Community.Services;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Notifications;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.SuggestedDescription;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Data store of documented tables, views and structures (Tables rows).
    /// </summary>
    public sealed partial class TableDB : Repository<Tables>, ITableDB
    {
        /// <summary>
        /// The context is only handed to the base repository. The queries below read context and
        /// the table set through it.
        /// </summary>
        public TableDB(Brivitro.Repository.EntityFrameworkModel.Context.RepositoryDbContext context) : base(context)
        {
        }

        #region EntityFramework

        /// <summary>
        /// Name of the SQL file read by SqlFileReader in GetTableLikeObjectsNotAssignToCFQuery; its
        /// text holds a FIELD_NAME placeholder.
        /// </summary>
        private const string SQLFILE_GET_TABLES_WITHOUT_ASSIGNED_CF = "Select.Tables.GetTableLikeObjectsWithoutAssignedCF.sql";

        /// <summary>
        /// Table-like objects linked neither to a domain of the class nor to an area of such a
        /// domain. A link counts only when its object type matches the object's own type.
        /// </summary>
        private IQueryable<ObjectWithLinkForDomainArea> GetTableLikeObjectsNotLinkedToDomainsQuery(string domainClass)
        {
            // Nothing runs here. The query stays an IQueryable so that the caller's filters are
            // added to the same SQL statement. The inner join drops tables whose DatabaseId has no
            // Databases row, and the two NOT EXISTS tests check domain links and area links
            // separately.
            return context.Tables.Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Where(h => !context.DomainLinks.Any(link => link.Domain.Type == domainClass && link.ObjectType == h.obj.ObjectType && link.ObjectId == h.obj.TableId)
                    && !context.AreaLinks.Any(link => link.Area.Domain.Type == domainClass && link.ObjectType == h.obj.ObjectType && link.ObjectId == h.obj.TableId))
                .Select(h => new ObjectWithLinkForDomainArea()
                {
                    ObjectId = h.obj.TableId,
                    ObjectType = h.obj.ObjectType,
                    ObjectName = h.obj.Name,
                    ObjectSchema = h.obj.Schema,
                    ObjectTitle = h.obj.Title,
                    ObjectSubtype = h.obj.Subtype,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride,
                    ObjectDocumentationId = h.db.DatabaseId
                });
        }

        /// <summary>
        /// The result has only objects that are in one of the listed documentations, are of one of
        /// the listed types and have no link for domainClass.
        /// </summary>
        public async Task<List<ObjectWithLinkForDomainArea>> GetTableLikeObjectsNotLinkedToDomainsAsync(string domainClass, HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
        {
            // Both filters are translated to SQL IN lists. An empty databaseIds or objectTypes set
            // returns no rows.
            return await GetTableLikeObjectsNotLinkedToDomainsQuery(domainClass).Where(x => databaseIds.Contains(x.ObjectDocumentationId)).Where(x => objectTypes.Contains(x.ObjectType)).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// SqlQueryRaw&lt;int&gt; maps the raw result to a single column of ints, which EF composes
        /// into the join as a subquery. Since the join is an inner join, an id the SQL returns
        /// twice gives two rows here.
        /// </summary>
        private IQueryable<ObjectNotAssignedToCF> GetTableLikeObjectsNotAssignToCFQuery(string fieldName)
        {
            // The field name is substituted into the SQL text itself rather than passed as a
            // parameter.
            string query = new Brivitro.Data.Sql.SqlServer.Helpers.SqlFileReader().ReadSqlFile(SQLFILE_GET_TABLES_WITHOUT_ASSIGNED_CF)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();

            // Only tables whose id appears in the raw SQL result are kept. The inner joins also
            // drop tables whose DatabaseId has no matching Databases row.
            return context.Tables.Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Join(context.Database.SqlQueryRaw<int>(query), h => h.obj.TableId, object_id => object_id, (h, object_id) => new ObjectNotAssignedToCF()
                {
                    ObjectId = h.obj.TableId,
                    ObjectType = h.obj.ObjectType,
                    ObjectName = h.obj.Name,
                    ObjectTitle = h.obj.Title,
                    ObjectSubtype = h.obj.Subtype,
                    ObjectStatus = h.obj.Status,
                    ObjectSource = h.obj.Source,
                    ObjectSchema = h.obj.Schema,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride,
                    ObjectDocumentationId = h.db.DatabaseId
                });
        }

        /// <summary>
        /// cfFieldName goes into the SQL text. The documentation and type filters are then added to
        /// the same query, as in the domain variant.
        /// </summary>
        public async Task<List<ObjectNotAssignedToCF>> GetTableLikeObjectsNotAssignedToCFAsync(string cfFieldName, HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
        {
            // Empty databaseIds or objectTypes yield an empty result, not an unfiltered one.
            return await GetTableLikeObjectsNotAssignToCFQuery(cfFieldName).Where(x => databaseIds.Contains(x.ObjectDocumentationId)).Where(x => objectTypes.Contains(x.ObjectType))
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Tables that have at least one column; as in the primary-key counter, tables without a
        /// matching Databases row are left out.
        /// </summary>
        private IQueryable<Tables> GetTablesWithAtLeastOneColumnQuery()
        {
            // column.TableId is nullable, hence the cast; a column with a null TableId never
            // counts toward any table.
            return context.Tables
                .Join(context.Databases, table => table.DatabaseId, db => db.DatabaseId, (table, db) => table)
                .Where(table => context.Columns.Any(column => column.TableId == (int?)table.TableId));
        }

        /// <summary>
        /// The count is computed by the database; no rows are loaded.
        /// </summary>
        public async Task<int> GetTablesWithColumnsCountAsync(CancellationToken ct)
        {
            return await GetTablesWithAtLeastOneColumnQuery().CountAsync(ct);
        }

        /// <summary>
        /// Only the ids are fetched; the set is then built in memory.
        /// </summary>
        public async Task<HashSet<int>> GetIdsTablesWithAtLeastOneColumnAsync(System.Threading.CancellationToken cancellationToken)
        {
            return (await GetTablesWithAtLeastOneColumnQuery().Select(table => table.TableId).ToListAsync(cancellationToken)).ToHashSet();
        }

        /// <summary>
        /// Gives the title and both description forms that the history code compares.
        /// </summary>
        public ObjectWithTitleAndHtmlDescriptionHistory GetTableObjectWithTitleAndHtmlDescription(int objectId)
        {
            // A missing table still produces a history object with the given id and null title
            // and descriptions.
            var obj = context.Tables.Where(tables => tables.TableId == objectId).FirstOrDefault();

            return new ObjectWithTitleAndHtmlDescriptionHistory
            {
                ObjectId = objectId,
                Title = obj?.Title,
                Description = obj?.Description,
                DescriptionPlain = obj?.DescriptionPlain
            };
        }

        #endregion EntityFramework

        public TableObject GetDataById(int tableId)
        {
            // Returns whatever the command yields for the id, with no handling here.
            return Commands.Select.Tables.GetObject(tableId);
        }

        public TableObject GetDataByName(int databaseId, string schema, string name)
        {
            // Unlike GetObjectByDatabaseIdSchemaName, no object type is given, so an object of any
            // type with that schema and name can match.
            return Commands.Select.Tables.GetObjectOfAnyTypeByName(databaseId, schema, name);
        }

        public TableObject GetDataByExternalId(int? databaseId, string externalId, string objectType)
        {
            return Commands.Select.Tables.GetObjectByExternalId(databaseId, externalId, objectType);
        }

        public TableObject GetObjectByExternalIdAndObjectType(string externalId, string objectType)
        {
            // No documentation id is passed, so the match is by external id and object type alone.
            return Commands.Select.Tables.GetObjectByExternalIdAndObjectType(externalId, objectType);
        }

        public TableObject GetObjectByDatabaseIdSchemaName(int databaseId, string schema, string name, string objectTypes)
        {
            return Commands.Select.Tables.GetObjectByDatabaseIdSchemaName(databaseId, schema, name, objectTypes);
        }

        public BaseDataObject GetBaseDataByName(int databaseId, string name, string schema, string subtype)
        {
            // Note the argument order here: name comes before schema.
            return Commands.Select.Tables.GetObjectsByName(databaseId, name, schema, subtype);
        }

        public int GetIdByName(int databaseId, string name, string schema, string subtype)
        {
            // -1 stands for "not stored", as no table has that id.
            return GetBaseDataByName(databaseId, name, schema, subtype)?.Id ?? -1;
        }

        /// <summary>
        /// tableId is passed to the command unchanged; its default is -1, the same value
        /// GetIdByName uses for not stored.
        /// </summary>
        public bool CheckIfTableRecordAlreadyExists(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType, int tableId = -1)
        {
            return Commands.Select.Tables.CheckIfTableRecordAlreadyExists(databaseId, name, schema, SharedObjectTypeEnum.TypeToString(objectType), tableId);
        }

        public bool HasMultipleLevelColumns(int tableId)
        {
            return Commands.Select.Tables.HasMultipleLevelColumns(tableId);
        }

        public IdAndColumnsCountByByName GetIdAndColumnsCountByName(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType)
        {
            // The first match is returned, or null when no object has that name.
            return Commands.Select.Tables.GetIdAndColumnsCountByName(databaseId, name, schema, SharedObjectTypeEnum.TypeToString(objectType)).FirstOrDefault();
        }

        /// <summary>
        /// Null when no object matches; otherwise only the id and the column count are copied into
        /// the model.
        /// </summary>
        public TableIdAndColumnsCountModel GetTableIdAndColumnsCountModel(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType)
        {
            IdAndColumnsCountByByName item = GetIdAndColumnsCountByName(databaseId, name, schema, objectType);
            if (item == null)
                return null;

            return new TableIdAndColumnsCountModel()
            {
                TableId = item.Id,
                ColumnsCount = item.ColumnsCount
            };
        }

        /// <summary>
        /// The raw suggestions from the command are wrapped by SuggestedDescriptionContainer.Create
        /// together with fieldName.
        /// </summary>
        public List<SuggestedDescriptionContainer> GetSuggestedDescriptionsByColumnName(int objecId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName)
        {
            return SuggestedDescriptionContainer.Create(fieldName,
                Commands.Select.Tables.GetSuggestedDescriptionByColumnName(objecId, fieldName, tableName, objectIdName, joinTableName, joinColumnName));
        }

        public List<TableAndColumnForTree> GetTablesAndColumnsForTree(int databaseId)
        {
            return Commands.Select.Tables.GetTablesAndColumnsForTree(databaseId);
        }

        /// <summary>
        /// Documentation, data source host, database name and external id are passed through
        /// unchanged.
        /// </summary>
        public List<TableByDatabaseIdObject> GetDatasetDataSourceTables(int datasetDatabaseId, string datasourceHost, string datasourceDatabaseName, string externalId)
        {
            return Commands.Select.Tables.GetDatasetDataSourceTables(datasetDatabaseId, datasourceHost, datasourceDatabaseName, externalId);
        }

        #region repository
        public List<ObjectForMenuObject> GetByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            // A null objectType is passed through as it is.
            return Commands.Select.Tables.GetObjectsByDatabaseForMenu(databaseId, objectType);
        }

        public ObjectForMenuObject GetObjectByIdForMenu(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // All objects of the type are loaded and then searched in memory. The result is null
            // when no object has that id.
            return Commands.Select.Tables.GetObjectsByTypeForMenu(objectType).FirstOrDefault(x => x.Id == objectId);
        }

        public List<ObjectForMenuObject> GetAllObjectsForMenu()
        {
            return Commands.Select.Tables.GetAllObjectsForMenu();
        }

        public async Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync()
        {
            return await Commands.Select.Tables.GetAllObjectsForMenuAsync();
        }

        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Tables.GetObjectsByTypeForMenu(objectType);
        }

        public async Task<Dictionary<int, ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType objectType)
        {
            // ToDictionary throws if the source returns two objects with the same Id.
            return (await Commands.Select.Tables.GetObjectsByTypeForMenuAsync(objectType)).ToDictionary(x => x.Id, x => x);
        }

        public int? GetObjectIdByName(int databaseId, string schema, string name, string objectType)
        {
            return Commands.Select.Tables.GetObjectIdByName(databaseId, schema, name, objectType);
        }

        public int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType)
        {
            return Commands.Select.Tables.GetObjectIdByExternalId(databaseId, externalId, objectType);
        }

        public int? GetObjectId(int databaseId, string schema, string name, string externalId, string objectType)
        {
            // As in SetTableExist, a blank external id falls back to matching on name and schema.
            // Otherwise only the external id is used.
            return string.IsNullOrWhiteSpace(externalId)
                ? GetObjectIdByName(databaseId, schema, name, objectType)
                : GetObjectIdByExternalId(databaseId, externalId, objectType);
        }

        public List<TableObject> GetObjectsByIDs(List<int> tablesIDs)
        {
            // The whole id list goes to the command in one call.
            return Commands.Select.Tables.GetObjectsByIDs(tablesIDs);
        }

        public List<TableObject> GetObjectsByLinkedSourceId(int linkedSourceId)
        {
            return Commands.Select.Tables.GetObjectsByLinkedSourceId(linkedSourceId);
        }

        public List<TableObject> GetObjectsByObjectType(string objectType)
        {
            return Commands.Select.Tables.GetObjectsByObjectType(objectType);
        }

        public List<TableObject> GetObjectsByObjectTypeForLinkedSources(string objectType)
        {
            return Commands.Select.Tables.GetObjectsByObjectTypeForLinkedSources(objectType);
        }

        public List<TableObject> GetObjectsByDatabaseExtended(int databaseId)
        {
            return Commands.Select.Tables.GetObjectsByDatabaseExtended(databaseId);
        }

        public List<TableObject> GetObjectsByDatabaseForLinkedSources(int databaseId)
        {
            return Commands.Select.Tables.GetObjectsByDatabaseForLinkedSources(databaseId);
        }

        public List<TableObject> GetObjectsByDatabaseAndObjectType(int databaseId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Tables.GetObjectsByDatabaseAndObjectType(databaseId, objectType);
        }

        public List<TableByDatabaseIdObject> GetTablesByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType = null, bool notDeletedOnly = false)
        {
            // notDeletedOnly is turned by CommonDBSupport.GetNotStatusValue into the status
            // argument the command takes.
            return Commands.Select.Tables.GetObjectsByDatabase(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<TableByDatabaseIdObject> GetTablesByDatabaseHostAndName(string host, string databaseName, SharedObjectTypeEnum.ObjectType? objectType = null, bool notDeletedOnly = false)
        {
            // Same as GetTablesByDatabase, but the documentation is found by host and database
            // name rather than by id.
            return Commands.Select.Tables.GetObjectsByDatabase(host, databaseName, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<TableByDatabaseIdObject> GetViewsByDatabase(int databaseId, bool notDeletedOnly = false)
        {
            // Views and structures share GetTablesByDatabase and differ only in the fixed object
            // type.
            return GetTablesByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.View, notDeletedOnly);
        }

        public List<TableByDatabaseIdObject> GetStructuresByDatabase(int databaseId, bool notDeletedOnly = false)
        {
            return GetTablesByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.Structure, notDeletedOnly);
        }

        public List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false)
        {
            return Commands.Select.Tables.GetObjectsIdsByDatabase(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<int> GetTablesIdsByDatabase(int databaseId, bool notDeletedOnly = false)
        {
            // The three id wrappers below share one command and differ only in the object type.
            return GetObjectsIdsByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.Table, notDeletedOnly);
        }

        public List<int> GetViewsIdsByDatabase(int databaseId, bool notDeletedOnly = false)
        {
            return GetObjectsIdsByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.View, notDeletedOnly);
        }

        public List<int> GetStructuresIdsByDatabase(int databaseId, bool notDeletedOnly = false)
        {
            return GetObjectsIdsByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.Structure, notDeletedOnly);
        }

        public List<TableWithSchemaByDatabaseObject> GetTablesAndViewsWithSchemaByDatabase(int databaseId, bool? contextShowSchema = null)
        {
            // No object type is given, so objects of every table-like type are returned.
            return Commands.Select.Tables.GetObjectsWithSchemaByDatabase(databaseId, null, contextShowSchema);
        }

        public List<TableObject> GetTableObjects(int databaseId, bool? contextShowSchema = null)
        {
            // The second argument is null here too, so no object type is selected.
            return Commands.Select.Tables.GetTableObjects(databaseId, null, contextShowSchema);
        }

        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false)
        {
            return Commands.Select.Tables.GetObjectsByDatabaseWithoutDescription(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType, bool includeNestedArea, int? documentationId, bool notDeletedOnly = false)
        {
            // ViewType becomes a bool that is true only for TreeView; the area variant below does
            // the same.
            return Commands.Select.Tables.GetObjectsByDomainWithoutDescription(domainId, objectType, viewType == ViewType.TreeView, includeNestedArea, documentationId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType, bool includeNestedArea, int? documentationId, bool notDeletedOnly = false)
        {
            return Commands.Select.Tables.GetObjectsByAreaWithoutDescription(areaId, objectType, viewType == ViewType.TreeView, includeNestedArea, documentationId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }
        #endregion repository

        #region Erd
        public List<ErdTableObject> GetAllDocsTablesAndViewsOutsideAreaOnErd(List<int> tableIds)
        {
            return Commands.Select.Erd.GetAllDocsTablesAndViewsOutsideAreaOnErd(tableIds);
        }

        /// <summary>
        /// Only the source's Token is passed, so cancelling the source stops the query; the same
        /// holds for the other async ERD methods.
        /// </summary>
        public async Task<List<ErdTableObject>> GetAllDocsTablesAndViewsOutsideAreaOnErdAsync(List<int> tableIds, CancellationTokenSource cancellationTokenSource)
        {
            return await Commands.Select.Erd.GetAllDocsTablesAndViewsOutsideAreaOnErdAsync(tableIds, cancellationTokenSource.Token);
        }

        public List<ErdTableObject> GetTablesAndViewsOutsideAreaOnErd(List<int> databaseIds, List<int> tableIds)
        {
            return Commands.Select.Erd.GetTablesAndViewsOutsideAreaOnErd(databaseIds, tableIds);
        }

        public async Task<List<ErdTableObject>> GetTablesAndViewsOutsideAreaOnErdAsync(List<int> databaseIds, List<int> tableIds, CancellationTokenSource cancellationTokenSource)
        {
            return await Commands.Select.Erd.GetTablesAndViewsOutsideAreaOnErdAsync(databaseIds, tableIds, cancellationTokenSource.Token);
        }

        public ErdTableObject GetTableAsErdTableObject(int tableId)
        {
            // Loads a single table in the same shape as the ERD lists.
            return Commands.Select.Erd.GetTableAsErdTableObject(tableId);
        }

        public List<ErdTableWithAreaObject> GetTablesAndViewsIgnoredOnERD(int areaId, List<int> tableIds)
        {
            return Commands.Select.Erd.GetTablesAndViewsIgnoredOnErd(areaId, tableIds);
        }

        public async Task<List<ErdTableWithAreaObject>> GetTablesAndViewsIgnoredOnERDAsync(int areaId, List<int> tableIds, CancellationTokenSource cancellationTokenSource)
        {
            return await Commands.Select.Erd.GetTablesAndViewsIgnoredOnErdAsync(areaId, tableIds, cancellationTokenSource.Token);
        }

        public List<ErdTableObject> GetTablesWithInterAreaRelation(int areaId, List<int> tableIds)
        {
            return Commands.Select.Erd.GetTablesWithInterAreaRelation(areaId, tableIds);
        }

        public async Task<List<ErdTableObject>> GetTablesWithInterAreaRelationAsync(int areaId, List<int> tableIds, CancellationTokenSource cancellationTokenSource)
        {
            return await Commands.Select.Erd.GetTablesWithInterAreaRelationAsync(areaId, tableIds, cancellationTokenSource.Token);
        }
        #endregion Erd

        /// <summary>
        /// The row is converted to a Table with its custom fields and then written. Returns false
        /// after showing the error to owner.
        /// </summary>
        public bool Update(TableRow row, Form owner = null)
        {
            try
            {
                Table table = ConvertRowToItem(row);
                Commands.Manipulation.Tables.UpdateTableWithCustomFieldsServer(table);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is reported to the user through the owner form and turned into a
                // false result, so callers must check the return value.
                GeneralExceptionHandling.Handle(ex, $"Error while updating the table:", owner);
                return false;
            }
        }

        public bool Update(int databaseId, int id, SharedObjectTypeEnum.ObjectType objectType, string title, string location, Dictionary<string, CustomFieldWithValue> customFields, IHistoryInserterService historyInserterService, string description = null, string descriptionSearch = null, Form owner = null)
        {
            try
            {
                // Custom-field history is written only when a previous snapshot for this id was
                // cached. After writing it, the snapshot is replaced with the new values so that
                // the next save compares against what was just stored.
                if (CommonFunctionsPanels.CustomFieldsForHistory.TryGetValue(id, out var oldCustomFields))
                {
                    HistoryCustomFieldsHelper.InsertHistoryCustomFieldsOnTableSummary(id,
                        databaseId, customFields, oldCustomFields, objectType, historyInserterService);
                    CommonFunctionsPanels.CustomFieldsForHistory[id] = customFields;
                }
                // If this call throws, the custom-field snapshot above has already been replaced,
                // and no title history, following or notification happens.
                Commands.Manipulation.Tables.UpdateTableServer(id, SharedObjectTypeEnum.TypeToString(objectType),
                    title, location, description, descriptionSearch, customFields);

                // On the first save for an id, the current title is seeded as the previous title,
                // so the comparison below reports no change.
                if (!CommonFunctionsPanels.SummaryObjectTitleHistory.ContainsKey(id))
                {
                    CommonFunctionsPanels.SummaryObjectTitleHistory.Add(id, title);
                }

                // The history row is written before the cached title is overwritten.
                historyInserterService.InsertHistoryRow(databaseId, id, title, null, null, "tables",
                    HistoryGeneralHelper.CheckIfValuesDifferent(title, CommonFunctionsPanels.SummaryObjectTitleHistory[id]), false, objectType: objectType);
                // Example: the first save of id 12 with title "A" seeds "A" and compares "A" with
                // "A", so no change is recorded. A later save with "B" compares "B" with "A" and
                // records a change, then caches "B".
                CommonFunctionsPanels.SummaryObjectTitleHistory[id] = title;

                // Editing an object makes the current user follow it, and followers are then
                // notified.
                new FollowingService(App.StaticData.UnitOfWork).StartFollowingObject(objectType, id);

                // The returned task is not awaited, so Update returns without waiting for the
                // notifications. A failure inside that task does not reach the catch below.
                new NotificationsSenderService(App.StaticData.ConcurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(id, objectType);

                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while updating the table:", owner);
                return false;
            }
        }

        /// <summary>
        /// The model is converted to a ManualTable before the insert. The catch turns any exception
        /// into null.
        /// </summary>
        public int? InsertManualTable(TableModel table, Form owner = null)
        {
            try
            {
                // Null means the insert failed and the error was already shown.
                return Commands.Manipulation.Tables.InsertManualTable(ConvertTableToManualTable(table));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting manual table", owner);
                return null;
            }
        }

        public bool UpdateManualTable(int tableId, string schema, string name, string externalId, string title, string location, string url, string embedUrl,
            string type, string definition, bool updateDefinition, bool updateLocation, string source, Form owner = null)
        {
            try
            {
                // updateDefinition and updateLocation are passed together with definition and
                // location to the command.
                Commands.Manipulation.Tables.UpdateManualTable(tableId, schema, name, externalId, title, location, url, embedUrl, type, definition, updateDefinition, updateLocation, source);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating manual table", owner);
                return false;
            }
        }

        /// <summary>
        /// All ids are deleted under one object type, so a batch with mixed types needs one call
        /// per type.
        /// </summary>
        public bool Delete(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Tables.DeleteTables(ids, SharedObjectTypeEnum.TypeToString(objectType));
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while deleting the table:", owner);
                return false;
            }
        }

        #region helpers
        /// <summary>
        /// Converts the edit-form row: the object type becomes its string form and the linked
        /// domains and areas are carried over.
        /// </summary>
        private Table ConvertRowToItem(TableRow row)
        {
            Table table = new Table()
            {
                Id = row.Id,
                ObjectType = SharedObjectTypeEnum.TypeToString(row.ObjectType),
                Title = row.Title,
                Location = row.Location,
                Description = row.Description,
                DescriptionPlain = row.DescriptionPlain,
                LinkedSourceId = row.LinkedSourceId,
                UpdatedLinkedDomainsAndAreas = row.UpdatedLinkedDomainsAndAreas,
            };
            // Custom fields are copied after the basic properties so that they apply to the object
            // already built.
            CommonDBSupport.SetCustomFields(table, row);
            return table;
        }

        /// <summary>
        /// SharedObjectSubtypeEnum.TypeToString takes the object type as well as the subtype. A
        /// missing subtype stays null.
        /// </summary>
        private ManualTable ConvertTableToManualTable(TableModel table)
        {
            ManualTable item = new ManualTable()
            {
                Title = table.Title,
                Location = table.Location,
                Name = table.Name,
                Schema = table.Schema,
                ExternalId = table.ExternalId,
                ObjectType = SharedObjectTypeEnum.TypeToString(table.ObjectType),
                DatabaseId = table.DatabaseId,
                Subtype = table.Subtype.HasValue ? SharedObjectSubtypeEnum.TypeToString(table.ObjectType, table.Subtype.Value) : null,
                Definition = table.Definition,
                Source = table.Source,
                Url = table.Url,
                EmbedUrl = table.EmbedUrl
            };
            return item;
        }

        /// <summary>
        /// Converts an imported row for synchronization. Status and updateId come from the caller
        /// and tie the row to one schema update. DescriptionPlain and DescriptionSource both take
        /// row.DescriptionSearch.
        /// </summary>
        public TableForSynchronization ConvertObjectRowToItem(ObjectRow row, int databaseId, string status, int updateId)
        {
            TableForSynchronization table = new TableForSynchronization()
            {
                UpdateId = updateId,
                Name = row.Name,
                Schema = row.Schema,
                Title = row.Title,
                ExternalId = row.ExternalId,
                DatabaseId = databaseId,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Description = row.Description,
                DescriptionPlain = row.DescriptionSearch,
                DescriptionSource = row.DescriptionSearch,
                Status = status,
                Definition = row.Definition,
                DefinitionChecksum = row.DefinitionChecksum,
                DefinitionParserVersion = row.DefinitionParserVersion,
                DefinitionParserSqlDialect = row.DefinitionParserSqlDialect,
                Location = row.Location,
                LinkedSourceId = row.LinkedSourceId,
                Url = row.Url,
                EmbedUrl = row.EmbedUrl,
                ParentObjectExternalId = row.ParentObjectExternalId,
                ParentObjectSchema = row.ParentObjectSchema,
                ParentObjectName = row.ParentObjectName,
                ParentObjectType = SharedObjectTypeEnum.TypeToString(row.ParentObjectType),
                Language = row.Language,
                DbmsCreationDate = row.DbmsCreationDate,
                DbmsModificationDate = row.DbmsLastModificationDate,
            };
            CommonDBSupport.SetCustomFields(table, row);
            // Synchronization always receives a non-null custom-field dictionary, even when the
            // row sets none.
            table.CustomFields ??= new Dictionary<string, CustomFieldWithValue>();

            return table;
        }
        #endregion helpers

        #region act

        public List<ObjectDeletedFromDatabaseObject> GetDataDeletedFromDBMS(int databaseId, string filter, bool updateEntireDocumentation, string objectType)
        {
            // An update of the entire documentation also counts the stored objects outside the
            // filter as deleted; otherwise only objects within the filter are considered.
            return updateEntireDocumentation
                ? Commands.Select.Tables.GetObjectsDeletedFromDatabase(databaseId, filter, objectType)
                : Commands.Select.Tables.GetObjectsDeletedFromDatabaseWithoutFilter(databaseId, filter, objectType);
        }

        /// <summary>
        /// One id is wrapped in a list, so a single move follows the same error path as a batch
        /// move.
        /// </summary>
        public bool UpdateTableDatabase(int tableID, int targetDatabaseId, IExceptionHandler exceptionHandler)
        {
            // A single move is a one-element batch, so it follows the same error path as a bulk
            // move.
            return UpdateTablesDatabase(new List<int> { tableID }, targetDatabaseId, exceptionHandler);
        }

        /// <summary>
        /// Errors go to the caller's IExceptionHandler instead of GeneralExceptionHandling, so this
        /// method takes no form.
        /// </summary>
        public bool UpdateTablesDatabase(List<int> tablesIDs, int targetDatabaseId, IExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.Tables.UpdateTablesDatabase(tablesIDs, targetDatabaseId);
                return true;
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, $"Error while moving tables to the database:");
                return false;
            }
        }

        public bool UpdateTableExternalIdAndType(int databaseId, string schema, string name, string externalId,
            string objectType, string subtype, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Tables.UpdateTableExternalIdAndType(databaseId, schema, name, externalId, objectType, subtype);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the table's external id and type:", owner);
                return false;
            }
        }

        /// <summary>
        /// This one reports through an IImportExceptionHandler, which the import code passes in.
        /// </summary>
        public bool UpdateTableExternalId(int tableId, string externalId, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.Tables.UpdateTableExternalId(tableId, externalId);
                return true;
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error while updating the table's external id:");
                return false;
            }
        }

        /// <summary>
        /// Every listed table gets the same parser version and dialect in one command.
        /// </summary>
        public bool UpdateDefinitionParserDetails(string definitionParserVersion, string definitionParserSqlDialect,
            int[] tableIds, IExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.Tables.UpdateDefinitionParserDetails(definitionParserVersion, definitionParserSqlDialect, tableIds);
                return true;
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error while updating the definition parser details of tables:");
                return false;
            }
        }

        /// <summary>
        /// No owner form is taken, so the error is shown without one.
        /// </summary>
        public bool UpdateTablesFromImportDescriptions(Table[] tables)
        {
            try
            {
                Commands.Manipulation.Tables.UpdateTablesFromImportDescriptions(tables);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating tables from the imported descriptions:");
                return false;
            }
        }

        /// <summary>
        /// Writes several columns of one table, given as name and value pairs. Errors are shown and
        /// swallowed, and with a void result the caller cannot tell the write failed.
        /// </summary>
        public void BulkCopyTableUpdate(int id, Dictionary<string, object> keyValuePairs, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Tables.BulkCopyTableUpdateSingleTableUpdate(id, keyValuePairs);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating Tables", owner);
            }
        }

        /// <summary>
        /// Sets one field to the same value on every listed table; errors are handled as in the
        /// overload above.
        /// </summary>
        public void BulkCopyTableUpdate(List<int> ids, string value, string fieldName, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Tables.BulkCopyTableUpdate(ids, value, fieldName);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating Tables", owner);
            }
        }

        /// <summary>
        /// Works on a whole documentation at once; a failure is shown and then ignored.
        /// </summary>
        public void PopulateViewColumnsDataTypesFromLineage(int databaseId, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Tables.PopulateViewColumnsDataTypesFromLineage(databaseId);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while populating the data types of view columns from lineage", owner);
            }
        }
        #endregion act

        #region Export
        public List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // The object type stays an enum here, while other commands take its string form.
            return Commands.Select.Tables.GetObjectsByDatabaseForExport(databaseId, objectType);
        }

        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs)
        {
            return Commands.Select.Tables.GetObjectsByIDsForExport(objectIDs);
        }

        public List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs)
        {
            return Commands.Select.Tables.GetObjectsByIDsDoc(objectIDs);
        }

        public List<ObjectDocObject> GetTablesForExportDoc(int databaseId)
        {
            // The three ExportDoc methods share one command and differ only in the object type.
            return Commands.Select.Tables.GetObjectsforExportDoc(databaseId, SharedObjectTypeEnum.ObjectType.Table);
        }

        public List<ObjectDocObject> GetViewsForExportDoc(int databaseId)
        {
            return Commands.Select.Tables.GetObjectsforExportDoc(databaseId, SharedObjectTypeEnum.ObjectType.View);
        }

        public List<ObjectDocObject> GetStructuresForExportDoc(int databaseId)
        {
            return Commands.Select.Tables.GetObjectsforExportDoc(databaseId, SharedObjectTypeEnum.ObjectType.Structure);
        }

        /// <summary>
        /// Query order is kept. Example: three type strings, one of them unknown, give a list of
        /// two types.
        /// </summary>
        public List<SharedObjectTypeEnum.ObjectType> GetExistingObjectTypesForDatabase(List<int?> databaseIDs)
        {
            List<SharedObjectTypeEnum.ObjectType> objectTypes = new List<SharedObjectTypeEnum.ObjectType>();

            List<string> objectTypesAsString =
                Commands.Select.Tables.GetExistingObjectTypesForDatabase(databaseIDs);

            // A null or empty result from the query gives an empty list.
            if (objectTypesAsString == null || objectTypesAsString.Count == 0)
                return objectTypes;

            foreach (string item in objectTypesAsString)
            {
                // Type strings that do not map to a known object type are skipped.
                SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(item);
                if (type != null)
                    objectTypes.Add(type.Value);
            }

            return objectTypes;
        }
        #endregion Export

        /// <summary>
        /// check if Table with provided objectId exists
        /// </summary>
        public bool Exists(int objectId)
        {
            // Uses the table set; Any lets the database answer without loading the row.
            return table.Any(x => x.TableId == objectId);
        }

        #region ImportLineage

        /// <summary>
        /// Each element runs its own query, so a list of n objects makes n round trips. The result
        /// is written into the passed models in place: a matched row's Id, or -1 when none.
        /// Example: an object with a null schema and a stored row with an empty schema still match,
        /// because both are blank.
        /// </summary>
        public void SetSourceObjectsId(List<ImportDataLineageModel> sourceTableObjects)
        {
            // Objects without an external id are matched by database, name, type and schema, and
            // only against stored tables that also lack an external id. Two blank schemas count
            // as equal. Objects with an external id are matched by database, external id and type.
            sourceTableObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = string.IsNullOrWhiteSpace(obj.SourceObjectExternalId) ?
                table.FirstOrDefault(x => x.DatabaseId == obj.SourceObjectDatabaseId && string.IsNullOrWhiteSpace(x.ExternalId)
                && (x.Schema == obj.SourceObjectSchema || (string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(obj.SourceObjectSchema))) && x.Name == obj.SourceObjectName && x.ObjectType == obj.SourceObjectType)
                : table.FirstOrDefault(x => x.DatabaseId == obj.SourceObjectDatabaseId && x.ExternalId == obj.SourceObjectExternalId && x.ObjectType == obj.SourceObjectType)
            })
            .ToList()
            .ForEach(item => item.ImportDataLineageModel.SourceObjectId = item.Exists != null ? item.Exists.Id : -1);
        }

        /// <summary>
        /// The results go to TargetObjectId, with -1 when no stored table matches.
        /// </summary>
        public void SetTargetObjectsId(List<ImportDataLineageModel> targetTableObjects)
        {
            // Uses the same matching rules as the source lookup, applied to the target fields.
            targetTableObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = string.IsNullOrWhiteSpace(obj.TargetObjectExternalId) ?
                table.FirstOrDefault(x => x.DatabaseId == obj.TargetObjectDatabaseId && string.IsNullOrWhiteSpace(x.ExternalId)
                && (x.Schema == obj.TargetObjectSchema || (string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(obj.TargetObjectSchema))) && x.Name == obj.TargetObjectName && x.ObjectType == obj.TargetObjectType)
                : table.FirstOrDefault(x => x.DatabaseId == obj.TargetObjectDatabaseId && x.ExternalId == obj.TargetObjectExternalId && x.ObjectType == obj.TargetObjectType)
            })
            .ToList()
            .ForEach(item => item.ImportDataLineageModel.TargetObjectId = item.Exists != null ? item.Exists.Id : -1);
        }

        #endregion ImportLineage

        #region Synchronize

        public void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType)
        {
            // All five values go straight to the command; unlike SetTableExist, nothing here
            // depends on whether the external id is blank.
            Commands.Manipulation.Tables.UpdateTableEmptyExternalId(name, schema, externalId, databaseId, objectType);
        }

        public void SetTableExist(string name, string schema, string externalId, int databaseId, string objectType)
        {
            // A blank or whitespace external id falls back to matching on name and schema.
            // Otherwise only the external id is used.
            if (string.IsNullOrWhiteSpace(externalId))
            {
                Commands.Manipulation.Tables.SetTableExistOnNameAndSchema(name, schema, databaseId, objectType);
            }
            else
            {
                Commands.Manipulation.Tables.SetTableExistOnExternalId(externalId, databaseId, objectType);
            }
        }
        #endregion
    }
}
