/*
 * Declares the data-access contract for table-like objects over the Tables entity in the metadata
 * repository. Most members mirror IReportDB: lookups by id, name or external id, menu, summary and
 * export shapes, bulk updates, deletes and moves between databases. It adds ERD queries that take
 * a CancellationTokenSource, per-database lists split into tables, views and structures, and
 * lineage-driven updates. Optional Form owner arguments default to null, and many lists take
 * notDeletedOnly defaulting to false.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.SuggestedDescription;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;
using System.Data.Common;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface ITableDB : IRepository<Tables>
    {
        /// <summary>
        /// Two overloads share this name: one id with a map of field names to values, or a list of
        /// ids with one value and field name. Unlike IReportDB's single-row form, neither takes a
        /// transaction.
        /// </summary>
        void BulkCopyTableUpdate(int id, Dictionary<string, object> keyValuePairs, Form owner = null);
        void BulkCopyTableUpdate(List<int> ids, string value, string fieldName, Form owner = null);
        /// <summary>
        /// tableId defaults to -1 when omitted; callers passing a real id supply it explicitly. The
        /// match is by database, name, schema and object type.
        /// </summary>
        bool CheckIfTableRecordAlreadyExists(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType, int tableId = -1);

        TableForSynchronization ConvertObjectRowToItem(ObjectRow row, int databaseId, string status, int updateId);

        bool Delete(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, Form owner = null);

        List<ErdTableObject> GetAllDocsTablesAndViewsOutsideAreaOnErd(List<int> tableIds);
        /// <summary>
        /// The ERD async methods take a CancellationTokenSource, not a CancellationToken like the
        /// newer async members below, so callers hand over the source itself.
        /// </summary>
        Task<List<ErdTableObject>> GetAllDocsTablesAndViewsOutsideAreaOnErdAsync(List<int> tableIds, CancellationTokenSource cancellationTokenSource);
        List<ObjectForMenuObject> GetAllObjectsForMenu();
        Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync();

        /// <summary>
        /// Looks up by subtype string, while GetIdByName returns a plain int rather than int?, so
        /// that lookup gives callers no null case to check.
        /// </summary>
        BaseDataObject GetBaseDataByName(int databaseId, string name, string schema, string subtype);
        List<ObjectForMenuObject> GetByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType);
        /// <summary>
        /// databaseId is nullable here, so an external-id lookup can be made without a database.
        /// GetObjectByExternalIdAndObjectType omits the database entirely.
        /// </summary>
        TableObject GetDataByExternalId(int? databaseId, string externalId, string objectType);
        TableObject GetObjectByExternalIdAndObjectType(string externalId, string objectType);
        TableObject GetDataById(int tableId);
        TableObject GetDataByName(int databaseId, string schema, string name);
        /// <summary>
        /// Unlike IReportDB's version, this takes updateEntireDocumentation, which the caller sets
        /// for the scope of the deleted-object scan.
        /// </summary>
        List<ObjectDeletedFromDatabaseObject> GetDataDeletedFromDBMS(int databaseId, string filter, bool updateEntireDocumentation, string objectType);
        /// <summary>
        /// Takes a dataset database id together with a data source host, database name and external
        /// id, so the match can reach tables held under another database entry.
        /// </summary>
        List<TableByDatabaseIdObject> GetDatasetDataSourceTables(int datasetDatabaseId, string datasourceHost, string datasourceDatabaseName, string externalId);
        List<SharedObjectTypeEnum.ObjectType> GetExistingObjectTypesForDatabase(
            List<int?> databaseIDs);
        IdAndColumnsCountByByName GetIdAndColumnsCountByName(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType);
        int GetIdByName(int databaseId, string name, string schema, string subtype);
        TableObject GetObjectByDatabaseIdSchemaName(int databaseId, string schema, string name, string objectTypes);
        ObjectForMenuObject GetObjectByIdForMenu(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Accepts both name and external id in one call and returns int?, so callers must check
        /// for null.
        /// </summary>
        int? GetObjectId(int databaseId, string schema, string name, string externalId, string objectType);
        int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType);
        int? GetObjectIdByName(int databaseId, string schema, string name, string objectType);
        /// <summary>
        /// The parameter order here is viewType then includeNestedArea, the reverse of IReportDB's
        /// matching method.
        /// </summary>
        List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType, bool includeNestedArea, int? documentationId, bool notDeletedOnly = false);
        List<TableObject> GetObjectsByDatabaseExtended(int databaseId);
        List<TableObject> GetObjectsByDatabaseForLinkedSources(int databaseId);
        List<TableObject> GetObjectsByDatabaseAndObjectType(int databaseId, SharedObjectTypeEnum.ObjectType objectType);
        List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType objectType);
        List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false);
        List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType, bool includeNestedArea, int? documentationId, bool notDeletedOnly = false);
        /// <summary>
        /// Bulk reads by id list come in three shapes: full TableObject, ObjectDocObject for
        /// documentation, and ExtendedBaseDataObjectWithHost for export.
        /// </summary>
        List<TableObject> GetObjectsByIDs(List<int> tablesIDs);
        List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs);
        List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs);
        List<TableObject> GetObjectsByObjectType(string objectType);
        List<TableObject> GetObjectsByObjectTypeForLinkedSources(string objectType);
        List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType objectType);
        Task<Dictionary<int, ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType objectType);
        List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false);
        /// <summary>
        /// Structures, tables and views each have separate list, id-list and export-doc methods, so
        /// a caller needing all three kinds makes three calls.
        /// </summary>
        List<TableByDatabaseIdObject> GetStructuresByDatabase(int databaseId, bool notDeletedOnly = false);
        List<ObjectDocObject> GetStructuresForExportDoc(int databaseId);
        List<int> GetStructuresIdsByDatabase(int databaseId, bool notDeletedOnly = false);
        /// <summary>
        /// Table, id column, join table and join column are passed as strings along with the field
        /// name, so one method can serve different source tables.
        /// </summary>
        List<SuggestedDescriptionContainer> GetSuggestedDescriptionsByColumnName(int objecId, string fieldName,
            string tableName, string objectIdName, string joinTableName, string joinColumnName);
        ErdTableObject GetTableAsErdTableObject(int tableId);
        TableIdAndColumnsCountModel GetTableIdAndColumnsCountModel(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType);
        List<TableAndColumnForTree> GetTablesAndColumnsForTree(int databaseId);
        List<TableObject> GetObjectsByLinkedSourceId(int linkedSourceId);
        List<ErdTableWithAreaObject> GetTablesAndViewsIgnoredOnERD(int areaId, List<int> tableIds);
        Task<List<ErdTableWithAreaObject>> GetTablesAndViewsIgnoredOnERDAsync(int areaId, List<int> tableIds, CancellationTokenSource cancellationTokenSource);
        List<ErdTableObject> GetTablesAndViewsOutsideAreaOnErd(List<int> databaseIds, List<int> tableIds);
        Task<List<ErdTableObject>> GetTablesAndViewsOutsideAreaOnErdAsync(List<int> databaseIds, List<int> tableIds, CancellationTokenSource cancellationTokenSource);
        /// <summary>
        /// contextShowSchema is a nullable bool defaulting to null, giving three states: true,
        /// false, or not given.
        /// </summary>
        List<TableWithSchemaByDatabaseObject> GetTablesAndViewsWithSchemaByDatabase(int databaseId, bool? contextShowSchema = null);
        List<TableObject> GetTableObjects(int databaseId, bool? contextShowSchema = null);
        List<TableByDatabaseIdObject> GetTablesByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType = null, bool notDeletedOnly = false);
        /// <summary>
        /// Locates tables by host and database name instead of a numeric database id.
        /// </summary>
        List<TableByDatabaseIdObject> GetTablesByDatabaseHostAndName(string host, string databaseName, SharedObjectTypeEnum.ObjectType? objectType = null, bool notDeletedOnly = false);
        List<ObjectDocObject> GetTablesForExportDoc(int databaseId);
        List<int> GetTablesIdsByDatabase(int databaseId, bool notDeletedOnly = false);
        List<ErdTableObject> GetTablesWithInterAreaRelation(int areaId, List<int> tableIds);
        Task<List<ErdTableObject>> GetTablesWithInterAreaRelationAsync(int areaId, List<int> tableIds, CancellationTokenSource cancellationTokenSource);
        List<TableByDatabaseIdObject> GetViewsByDatabase(int databaseId, bool notDeletedOnly = false);
        List<ObjectDocObject> GetViewsForExportDoc(int databaseId);
        List<int> GetViewsIdsByDatabase(int databaseId, bool notDeletedOnly = false);
        bool HasMultipleLevelColumns(int tableId);
        /// <summary>
        /// Insert returns int?, and UpdateManualTable returns bool, unlike IReportDB's void update.
        /// </summary>
        int? InsertManualTable(TableModel table, Form owner = null);
        bool Update(int databaseId, int id, SharedObjectTypeEnum.ObjectType objectType, string title, string location, Dictionary<string, CustomFieldWithValue> customFields, IHistoryInserterService historyInserterService, string description = null, string descriptionSearch = null, Form owner = null);
        bool Update(TableRow row, Form owner = null);
        /// <summary>
        /// url and embedUrl sit between location and type here; IReportDB.UpdateManualReport places
        /// them after source, so arguments must follow each interface's own order.
        /// </summary>
        bool UpdateManualTable(int tableId, string schema, string name, string externalId, string title, string location, string url, string embedUrl,
            string type, string definition, bool updateDefinition, bool updateLocation, string source, Form owner = null);
        bool UpdateTableDatabase(int tableID, int targetDatabaseId, IExceptionHandler exceptionHandler);
        /// <summary>
        /// Finds the table by database, schema and name and sets external id, object type and
        /// subtype together, returning a bool.
        /// </summary>
        bool UpdateTableExternalIdAndType(int databaseId, string schema, string name, string externalId,
            string objectType, string subtype, Form owner = null);
        /// <summary>
        /// This single-table external id update reports failures through IImportExceptionHandler
        /// rather than the IExceptionHandler used by the other move and update methods.
        /// </summary>
        bool UpdateTableExternalId(int tableId, string externalId, IImportExceptionHandler exceptionHandler);
        /// <summary>
        /// Writes parser version and SQL dialect for a batch of tables given as an int array.
        /// </summary>
        bool UpdateDefinitionParserDetails(string definitionParserVersion, string definitionParserSqlDialect,
            int[] tableIds, IExceptionHandler exceptionHandler);
        /// <summary>
        /// The multi-table move takes a List&lt;int&gt;, while IReportDB.UpdateReportsDatabase
        /// accepts any IEnumerable&lt;int&gt;.
        /// </summary>
        bool UpdateTablesDatabase(List<int> tablesIDs, int targetDatabaseId, IExceptionHandler exceptionHandler);
        /// <summary>
        /// Takes an array of Table models from the import layer and returns a bool.
        /// </summary>
        bool UpdateTablesFromImportDescriptions(Table[] tables);
        bool Exists(int objectId);
        /// <summary>
        /// The source and target lineage setters receive separate lists and return nothing, so
        /// results must be read from the passed models.
        /// </summary>
        void SetSourceObjectsId(List<ImportDataLineageModel> sourceTableObjects);
        void SetTargetObjectsId(List<ImportDataLineageModel> targetTableObjects);
        void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType);
        void SetTableExist(string name, string schema, string externalId, int databaseId, string objectType);
        /// <summary>
        /// Returns void, so the caller gets no count or status from this update.
        /// </summary>
        void PopulateViewColumnsDataTypesFromLineage(int databaseId, Form owner = null);
        Task<List<ObjectWithLinkForDomainArea>> GetTableLikeObjectsNotLinkedToDomainsAsync(string domainClass,
            HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
        Task<List<ObjectNotAssignedToCF>> GetTableLikeObjectsNotAssignedToCFAsync(string cfFieldName,
            HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// The column-count query returns a single int, while the next returns a HashSet of table
        /// ids, which suits membership checks.
        /// </summary>
        Task<int> GetTablesWithColumnsCountAsync(CancellationToken ct);
        Task<System.Collections.Generic.HashSet<int>> GetIdsTablesWithAtLeastOneColumnAsync(System.Threading.CancellationToken cancellationToken);
        ObjectWithTitleAndHtmlDescriptionHistory GetTableObjectWithTitleAndHtmlDescription(int objectId);
    }
}
