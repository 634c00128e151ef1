/*
 * Declares the read side for table-like objects stored per database. It covers lookups by id,
 * name, schema, external id or linked source, and listings per database or type for export, menus
 * and summary views, plus an existence check. Every member ends with an optional DbTransaction
 * that defaults to null, so a lookup can run inside a transaction the caller already holds. Object
 * type comes in two forms, the SharedObjectTypeEnum.ObjectType enum (often nullable) and a plain
 * string, so an implementation has to map the two consistently.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Select.Tables;


public interface ITablesCommands
{
    /// <summary>
    /// Returns documentation items for explicit ids, while GetObjectsforExportDoc selects by
    /// database id and optional type instead.
    /// </summary>
    List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs, DbTransaction transaction = null);
    /// <summary>
    /// objectType is nullable here, so a caller can omit the type, and the items carry host data
    /// through ExtendedBaseDataObjectWithHost.
    /// </summary>
    List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
    List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null);
    List<ObjectDocObject> GetObjectsforExportDoc(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
    TableObject GetObject(int tableId, DbTransaction transaction = null);
    List<TableObject> GetObjectsByIDs(List<int> tablesIDs, DbTransaction transaction = null);
    List<TableObject> GetObjectsByLinkedSourceId(int linkedSourceId, DbTransaction transaction = null);
    TableObject GetObjectByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null);
    /// <summary>
    /// Has the same parameter shape as GetObjectByName, but the type argument is named objectTypes.
    /// </summary>
    TableObject GetObjectByDatabaseIdSchemaName(int databaseId, string schema, string name, string objectTypes, DbTransaction transaction = null);
    /// <summary>
    /// databaseId is nullable here, unlike in GetObjectIdByExternalId, and
    /// GetObjectByExternalIdAndObjectType takes no database id at all.
    /// </summary>
    TableObject GetObjectByExternalId(int? databaseId, string externalId, string objectType, DbTransaction transaction = null);
    TableObject GetObjectByExternalIdAndObjectType(string externalId, string objectType, DbTransaction transaction = null);
    List<TableObject> GetObjectsByObjectType(string objectType, DbTransaction transaction = null);
    List<TableObject> GetObjectsByObjectTypeForLinkedSources(string objectType, DbTransaction transaction = null);
    TableObject GetObjectOfAnyTypeByName(int databaseId, string schema, string name, DbTransaction transaction = null);
    /// <summary>
    /// Besides the object id and field name, it takes four name strings for a table, an id column,
    /// a join table and a join column.
    /// </summary>
    List<SuggestedDescriptionObject> GetSuggestedDescriptionByColumnName(int objectId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName, DbTransaction transaction = null);
    /// <summary>
    /// This overload is keyed by database id, and the next one by host and database name, and both
    /// take notWithStatus, which defaults to null.
    /// </summary>
    List<TableByDatabaseIdObject> GetObjectsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
    List<TableByDatabaseIdObject> GetObjectsByDatabase(string host, string databaseName, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
    List<TableObject> GetObjectsByDatabaseExtended(int databaseId, DbTransaction transaction = null);
    List<TableObject> GetObjectsByDatabaseForLinkedSources(int databaseId, DbTransaction transaction = null);
    List<TableObject> GetObjectsByDatabaseAndObjectType(int databaseId, SharedObjectTypeEnum.ObjectType objectType, DbTransaction transaction = null);
    /// <summary>
    /// Takes the same filters as GetObjectsByDatabase but returns only integer ids.
    /// </summary>
    List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
    List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
    List<ObjectForMenuObject> GetAllObjectsForMenu(DbTransaction transaction = null);
    /// <summary>
    /// Async counterpart of GetAllObjectsForMenu that returns a Task, with the transaction still
    /// optional.
    /// </summary>
    Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync(DbTransaction transaction = null);
    List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
    Task<List<ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
    List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
    /// <summary>
    /// The domain and area variants add isTreeView, includeNestedAreas and an optional
    /// documentationId before notWithStatus, so positional callers must keep that order.
    /// </summary>
    List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType? objectType, bool isTreeView, bool includeNestedAreas, 
        int? documentationId = null, string notWithStatus = null, DbTransaction transaction = null);
    List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType? objectType, bool isTreeView, bool includeNestedAreas,
        int? documentationId = null, string notWithStatus = null, DbTransaction transaction = null);
    /// <summary>
    /// Returns a nullable int rather than a TableObject, and takes its type as a string.
    /// </summary>
    int? GetObjectIdByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null);
    int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType, DbTransaction transaction = null);
    BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null);
    bool HasMultipleLevelColumns(int tableId, DbTransaction transaction = null);
    List<IdAndColumnsCountByByName> GetIdAndColumnsCountByName(int databaseId, string name, string schema, string objectType, DbTransaction transaction = null);
    List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string filter, string objectType, DbTransaction transaction = null);
    List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string filter, string objectType, DbTransaction transaction = null);
    /// <summary>
    /// contextShowSchema is a nullable bool, so a caller may leave it unset.
    /// </summary>
    List<TableWithSchemaByDatabaseObject> GetObjectsWithSchemaByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, bool? contextShowSchema, DbTransaction transaction = null);
    List<TableObject> GetTableObjects(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, bool? contextShowSchema, DbTransaction transaction = null);
    List<TableAndColumnForTree> GetTablesAndColumnsForTree(int databaseId, DbTransaction transaction = null);
    /// <summary>
    /// tableRecordId defaults to -1 when omitted, and the answer is a plain bool.
    /// </summary>
    bool CheckIfTableRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int tableRecordId = -1, DbTransaction transaction = null);
    List<TableByDatabaseIdObject> GetDatasetDataSourceTables(int datasetDatabaseId, string datasourceHost, string datasourceDatabaseName,
        string externalId, DbTransaction transaction = null);
    /// <summary>
    /// Takes a list of nullable database ids and returns object types as strings.
    /// </summary>
    List<string> GetExistingObjectTypesForDatabase(List<int?> databaseIDs, DbTransaction transaction = null);
}
