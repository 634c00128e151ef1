/*
 * Reads tables and similar objects for export, documentation export, validation lookups, menus and
 * summary views. Most methods fetch the configured command for the calling method through
 * GetCommand, bind values with AddParameter and put text fragments in with AddCustomParameter.
 * Some also fill the CUSTOM_FIELDS placeholder, and the result is mapped to objects, values, a
 * boolean or a nullable scalar. The summary-view methods instead run inside RunTransactionally,
 * and their domain and area forms take command text from TableSummaryViewCommandFactory. Every
 * method accepts an optional caller transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Each method wraps one command and the class declares no fields of its own. Several methods
    /// match the report commands class by name, but the domain and area summary methods take their
    /// flags in a different order.
    /// </summary>
    public class TablesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITablesCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Commands are found by calling method within this section, so renaming a method also
        /// requires renaming its configured command.
        /// </summary>
        public TablesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Tables.Tables")
        {
        }

        #region exporter
        /// <summary>
        /// Export rows for one database, optionally narrowed by type; custom fields use the t
        /// qualifier.
        /// </summary>
        public List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                SetCustomFieldsForSelect("t", "CUSTOM_FIELDS").
                ExecuteForObjects<ExtendedBaseDataObjectWithHost>();
        }

        /// <summary>
        /// A null or empty id list returns an empty list without a query; otherwise the ids become
        /// comma-separated text in IDS, e.g. [12, 15] gives "12,15".
        /// </summary>
        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null)
        {
            if (objectIDs == null || objectIDs.Count == 0)
            {
                return new List<ExtendedBaseDataObjectWithHost>();
            }

            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddCustomParameter("IDS", String.Join(",", objectIDs)).
                SetCustomFieldsForSelect("t", "CUSTOM_FIELDS").
                ExecuteForObjects<ExtendedBaseDataObjectWithHost>();

        }

        #endregion
        #region documentation exporter

        /// <summary>
        /// Uses the same inputs as the export query but maps rows into ObjectDocObject for
        /// documentation export.
        /// </summary>
        public List<ObjectDocObject> GetObjectsforExportDoc(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                SetCustomFieldsForSelect("t", "CUSTOM_FIELDS").
                ExecuteForObjects<ObjectDocObject>();
        }

        /// <summary>
        /// Same guard and IDS joining as GetObjectsByIDsForExport, with rows mapped to
        /// ObjectDocObject.
        /// </summary>
        public List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs, DbTransaction transaction = null)
        {
            if (objectIDs == null || objectIDs.Count == 0)
            {
                return new List<ObjectDocObject>();
            }

            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddCustomParameter("IDS", String.Join(",", objectIDs)).
                SetCustomFieldsForSelect("t", "CUSTOM_FIELDS").
                ExecuteForObjects<ObjectDocObject>();
        }
        #endregion
        #region validator
        /// <summary>
        /// Binds table_id, adds custom fields under the tables qualifier and maps one row into a
        /// TableObject.
        /// </summary>
        public TableObject GetObject(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("table_id", tableId).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// A null or empty id list returns an empty list before any command is built; otherwise the
        /// ids are joined as text into IDS.
        /// </summary>
        public List<TableObject> GetObjectsByIDs(List<int> tablesIDs, DbTransaction transaction = null)
        {
            if (tablesIDs == null || tablesIDs.Count == 0)
            {
                return new List<TableObject>();
            }

            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddCustomParameter("IDS", String.Join(",", tablesIDs)).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// The id is turned into text and placed as LINKED_SOURCE_ID instead of being bound; no
        /// custom fields are added.
        /// </summary>
        public List<TableObject> GetObjectsByLinkedSourceId(int linkedSourceId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddCustomParameter("LINKED_SOURCE_ID", linkedSourceId.ToString()).
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// Finds one table by database, schema, name and a single object type.
        /// </summary>
        public TableObject GetObjectByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("schema", schema).
                AddParameter("name", name).
                AddParameter("object_type", objectType).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// Unlike GetObjectByName, objectTypes goes in as TYPES text, so it must already be in the
        /// form the configured command expects at that spot.
        /// </summary>
        public TableObject GetObjectByDatabaseIdSchemaName(int databaseId, string schema, string name, string objectTypes, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("schema", schema).
                AddParameter("name", name).
                AddCustomParameter("TYPES", objectTypes).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// databaseId is nullable here and is bound even when null, beside the external id and
        /// type.
        /// </summary>
        public TableObject GetObjectByExternalId(int? databaseId, string externalId, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("external_id", externalId).
                AddParameter("object_type", objectType).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// Looks up by external id and type alone; no database id is bound.
        /// </summary>
        public TableObject GetObjectByExternalIdAndObjectType(string externalId, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("external_id", externalId).
                AddParameter("object_type", objectType).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// Binds only object_type and adds custom fields.
        /// </summary>
        public List<TableObject> GetObjectsByObjectType(string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("object_type", objectType).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// Same inputs as GetObjectsByObjectType; only the configured command that runs differs.
        /// </summary>
        public List<TableObject> GetObjectsByObjectTypeForLinkedSources(string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("object_type", objectType).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// Like GetObjectByName but with no object type bound.
        /// </summary>
        public TableObject GetObjectOfAnyTypeByName(int databaseId, string schema, string name, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("schema", schema).
                AddParameter("name", name).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// Binds host and database_name as typed nulls beside the real id; the string cast selects
        /// an AddParameter overload for a null value.
        /// </summary>
        public List<TableByDatabaseIdObject> GetObjectsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("host", (string)null).
                AddParameter("database_name", (string)null).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<TableByDatabaseIdObject>();
        }

        /// <summary>
        /// Second overload of the same name: database_id is a typed null and host and database name
        /// do the filtering. Both overloads bind the same five names, with the unused identifiers
        /// left null.
        /// </summary>
        public List<TableByDatabaseIdObject> GetObjectsByDatabase(string host, string databaseName, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", (int?)null).
                AddParameter("host", host).
                AddParameter("database_name", databaseName).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<TableByDatabaseIdObject>();
        }

        /// <summary>
        /// Full TableObjects for one database, with custom fields.
        /// </summary>
        public List<TableObject> GetObjectsByDatabaseExtended(int databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// Same inputs and custom fields as GetObjectsByDatabaseExtended; only the configured
        /// command differs.
        /// </summary>
        public List<TableObject> GetObjectsByDatabaseForLinkedSources(int databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS").
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// objectType is required here and no custom fields are added.
        /// </summary>
        public List<TableObject> GetObjectsByDatabaseAndObjectType(int databaseId, SharedObjectTypeEnum.ObjectType objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType)).
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// Returns just the table_id column of each matching row.
        /// </summary>
        public List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notWithStatus).
                ExecuteForValues<int>("table_id");
        }
        #endregion
        #region menu commands
        /// <summary>
        /// Binds nothing, so every row the configured command returns becomes a menu item.
        /// </summary>
        public List<ObjectForMenuObject> GetAllObjectsForMenu(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                ExecuteForObjects<ObjectForMenuObject>();
        }
        /// <summary>
        /// Runs the GetAllObjectsForMenu command through its name, since GetCurrentMethod inside an
        /// async method does not report this method's name.
        /// </summary>
        public async Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync(DbTransaction transaction = null)
        {
            string methodName = nameof(GetAllObjectsForMenu);
            return await GetCommand(methodName, transaction).
                ExecuteForObjectsAsync<ObjectForMenuObject>();
        }

        /// <summary>
        /// Menu rows for one database and type, with no status filter.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Menu rows for one object type, with no database bound.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).                
                ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Shares the GetObjectsByTypeForMenu command by name, for the same reason as
        /// GetAllObjectsForMenuAsync.
        /// </summary>
        public async Task<List<ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            string methodName = nameof(GetObjectsByTypeForMenu);
            return await GetCommand(methodName, transaction).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).                
                ExecuteForObjectsAsync<ObjectForMenuObject>();
        }
        #endregion

        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            // Captured before the delegate, because GetCurrentMethod inside the lambda would
            // report the lambda instead of this method and the command lookup would miss.
            MethodBase method = MethodBase.GetCurrentMethod();
            // The delegate builds and runs the command on the transaction that RunTransactionally
            // hands it; its list is returned as the method's result.
            return this.RunTransactionally<List<RegularObjectForSummaryView>>((internalTransaction) => GetCommand(method, internalTransaction)
                                                                                            .AddParameter("database_id", databaseId)
                                                                                            .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                                                                                            .AddParameter("not_status", notWithStatus)
                                                                                            .SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS")
                                                                                            .ExecuteForObjects<RegularObjectForSummaryView>(), transaction, false, -1);
        }

        /// <summary>
        /// Here isTreeView comes before includeNestedAreas, the reverse of the report version, and
        /// objectType is nullable; all work runs in a delegate given to RunTransactionally.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType? objectType, bool isTreeView, bool includeNestedAreas, int? documentationId = null, string notWithStatus = null, DbTransaction transaction = null)
        {
            return this.RunTransactionally<List<RegularObjectForSummaryView>>((internalTransaction) =>
            {
                string getObjectsByDomainCommand;
                // Four texts from two conditions: includeNestedAreas, and isTreeView together with
                // a documentationId. Example: includeNestedAreas false, isTreeView true and
                // documentationId 8 give GetDomainCommandWithDocumentationFilter.
                if (includeNestedAreas)
                    if (isTreeView && documentationId.HasValue)
                        getObjectsByDomainCommand = TableSummaryViewCommandFactory.GetDomainCommandForNestedWithDocumentationFilter();
                    else
                        getObjectsByDomainCommand = TableSummaryViewCommandFactory.GetDomainCommandForNested();
                else
                if (isTreeView && documentationId.HasValue)
                    getObjectsByDomainCommand = TableSummaryViewCommandFactory.GetDomainCommandWithDocumentationFilter();
                else
                    getObjectsByDomainCommand = TableSummaryViewCommandFactory.GetDomainCommand();

                // CreateCommand uses the factory text directly; custom fields use the tables
                // qualifier.
                DbCommand commandBuilder = CreateCommand(getObjectsByDomainCommand, transaction)
                                                                                            .AddParameter("domain_id", domainId)
                                                                                            .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                                                                                            .AddParameter("not_status", notWithStatus)
                                                                                            .SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS");
                // Bound only under the condition that chose a documentation-filter text; keep the
                // two conditions identical.
                if (isTreeView && documentationId.HasValue)
                    commandBuilder.AddParameter("documentation_id", documentationId.Value);

                return commandBuilder.ExecuteForObjects<RegularObjectForSummaryView>();
            }, transaction, false, -1);
        }

        /// <summary>
        /// Area counterpart of the domain method, with the same argument order and the same
        /// RunTransactionally wrapping.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType? objectType, bool isTreeView, bool includeNestedAreas, int? documentationId = null, string notWithStatus = null, DbTransaction transaction = null)
        {
            return this.RunTransactionally<List<RegularObjectForSummaryView>>((internalTransaction) =>
            {
                string getObjectsByAreaCommand;
                // Same four-way choice as the domain method, with area texts; includeNestedAreas
                // true and documentationId null give GetAreaCommandForNested.
                if (includeNestedAreas)
                    if (isTreeView && documentationId.HasValue)
                        getObjectsByAreaCommand = TableSummaryViewCommandFactory.GetAreaCommandForNestedWithDocumentationFilter();
                    else
                        getObjectsByAreaCommand = TableSummaryViewCommandFactory.GetAreaCommandForNested();
                else
                if (isTreeView && documentationId.HasValue)
                    getObjectsByAreaCommand = TableSummaryViewCommandFactory.GetAreaCommandWithDocumentationFilter();
                else
                    getObjectsByAreaCommand = TableSummaryViewCommandFactory.GetAreaCommand();

                DbCommand commandBuilder = CreateCommand(getObjectsByAreaCommand, transaction)
                                                                                            .AddParameter("area_id", areaId)
                                                                                            .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                                                                                            .AddParameter("not_status", notWithStatus)
                                                                                            .SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS");
                // Pairs with the documentation-filter choice above; the other area texts get no
                // documentation_id.
                if (isTreeView && documentationId.HasValue)
                    commandBuilder.AddParameter("documentation_id", documentationId.Value);

                return commandBuilder.ExecuteForObjects<RegularObjectForSummaryView>();
            }, transaction, false, -1);
        }

        /// <summary>
        /// Only obj_id is bound as a value. The field, table, id-column and join names are text
        /// placed into the command, so they must be usable as written in the configured query.
        /// </summary>
        public List<SuggestedDescriptionObject> GetSuggestedDescriptionByColumnName(int objectId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("obj_id", objectId).
                AddCustomParameter("FIELD_NAME", fieldName).
                AddCustomParameter("TABLE_NAME", tableName).
                AddCustomParameter("OBJECT_ID", objectIdName).
                AddCustomParameter("JOIN_TABLE_NAME", joinTableName).
                AddCustomParameter("JOIN_COLUMN_NAME", joinColumnName).
                ExecuteForObjects<SuggestedDescriptionObject>();
        }

        /// <summary>
        /// Finds a table id by database, schema, name and object type, as a nullable int.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("schema", schema).
                AddParameter("name", name).
                AddParameter("object_type", objectType).
                ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Finds a table id by external id and object type within one database.
        /// </summary>
        public int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("external_id", externalId).
                AddParameter("object_type", objectType).
                ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// ExecuteForObject maps a single row matched by database, name, schema and subtype into a
        /// BaseDataObject.
        /// </summary>
        public BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("name", name).
                AddParameter("schema", schema).
                AddParameter("subtype", subtype).
                ExecuteForObject<BaseDataObject>();
        }

        /// <summary>
        /// The result is the has_multiple_level_columns column, read by ExecuteForBoolean.
        /// </summary>
        public bool HasMultipleLevelColumns(int tableId, DbTransaction transaction = null)
       {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("table_id", tableId).
                ExecuteForBoolean("has_multiple_level_columns");
        }

        /// <summary>
        /// Matches by database, name, schema and object type and returns a list, so several rows
        /// may come back.
        /// </summary>
        public List<IdAndColumnsCountByByName> GetIdAndColumnsCountByName(int databaseId, string name, string schema, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("name", name).
                AddParameter("schema", schema).
                AddParameter("object_type", objectType).
                ExecuteForObjects<IdAndColumnsCountByByName>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string filter, string objectType, DbTransaction transaction = null)
        {
            // filter is used three ways: raw as FILTER, with AND in front as AND_FILTER, and with
            // OR NOT in front as OR_NOT_FILTER. Example: "x = 1" yields "AND x = 1" and "OR NOT x
            // = 1". A blank filter empties both prefixed forms while FILTER still gets the value
            // as passed.
            string andFilter = string.IsNullOrWhiteSpace(filter) ? string.Empty : "AND " + filter;
            string notFilter = string.IsNullOrWhiteSpace(filter) ? string.Empty : "OR NOT " + filter;
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("object_type", objectType).
                AddCustomParameter("FILTER", filter).
                AddCustomParameter("AND_FILTER", andFilter).
                AddCustomParameter("OR_NOT_FILTER", notFilter).
                ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(
            int databaseId, string filter, string objectType, DbTransaction transaction = null)
        {
            // Rewrites the parameter in place: blank text becomes empty, and any other text gets
            // AND in front before it goes in as FILTER.
            filter = string.IsNullOrWhiteSpace(filter) ? string.Empty : "AND " + filter;
            
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("object_type", objectType).
                AddCustomParameter("FILTER", filter).
                ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        /// <summary>
        /// context_show_schema is nullable and bound as given, beside the database id and type.
        /// </summary>
        public List<TableWithSchemaByDatabaseObject> GetObjectsWithSchemaByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, bool? contextShowSchema, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("context_show_schema", contextShowSchema).
                ExecuteForObjects<TableWithSchemaByDatabaseObject>();
        }

        /// <summary>
        /// Same inputs as GetObjectsWithSchemaByDatabase but mapped into TableObject.
        /// </summary>
        public List<TableObject> GetTableObjects(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, bool? contextShowSchema, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("context_show_schema", contextShowSchema).
                ExecuteForObjects<TableObject>();
        }

        /// <summary>
        /// Returns combined table and column rows for one database, mapped into
        /// TableAndColumnForTree.
        /// </summary>
        public List<TableAndColumnForTree> GetTablesAndColumnsForTree(int databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                ExecuteForObjects<TableAndColumnForTree>();
        }

        /// <summary>
        /// table_id is bound beside the name lookup and defaults to -1 when no record id is given;
        /// the answer is read from the table_exists column.
        /// </summary>
        public bool CheckIfTableRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int tableRecordId = -1, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("name", name).
                AddParameter("schema", schema).
                AddParameter("object_type", objectType).
                AddParameter("table_id", tableRecordId).
                ExecuteForBoolean("table_exists");
        }

        /// <summary>
        /// Binds the dataset's database id together with the data source host, database name and
        /// external id.
        /// </summary>
        public List<TableByDatabaseIdObject> GetDatasetDataSourceTables(
            int datasetDatabaseId, string datasourceHost, string datasourceDatabaseName, string externalId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("dataset_database_id", datasetDatabaseId).
                AddParameter("host", datasourceHost).
                AddParameter("database_name", datasourceDatabaseName).
                AddParameter("external_id", externalId).
                ExecuteForObjects<TableByDatabaseIdObject>();
        }

        public List<string> GetExistingObjectTypesForDatabase(List<int?> databaseIDs, DbTransaction transaction = null)
        {
            // Null entries are dropped. Unlike the report version, a list with no ids still runs
            // the query.
            var databases = databaseIDs?.Where(x => x.HasValue);
            // any is false for a null list, an empty list or a list holding only nulls.
            var any = databases?.Any() == true;
            // With no ids, get_for_all_databases is true and DATABASE_IDS is the text -1.
            // Otherwise it is false and the ids are joined, e.g. [2, null, 6] gives "2,6".
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("get_for_all_databases", !any).
                AddCustomParameter("DATABASE_IDS", any ? String.Join(",", databases) : "-1").
                ExecuteForValues<string>("object_type");
        }
    }
}
