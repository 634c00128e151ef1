/*
 * Describes, as fixed data, how the external types of the Azure Synapse Analytics service map onto
 * Brivitro catalog types. GetModel is the only entry point. It builds 33 catalog entries, and each
 * one links an external type name and identifier string to a Brivitro object type and to a list of
 * external attribute names. Each list comes from its own private property further down, and every
 * one of those properties is read exactly once, by GetModel. The properties are expression-bodied,
 * so every read creates new objects. As a result no state is kept between calls, and callers need
 * no call order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
/// <summary>
/// Implements ICatalogServiceModel with no fields and no constructor of its own, so an instance
/// holds no state. One instance can be reused for any number of calls, and separate instances give
/// the same results. Both public members read only constants and the private static attribute-list
/// properties. The class is internal, so only code in the same assembly can create it or call it
/// directly.
/// </summary>
internal class AzureSynapseAnalyticsModel : ICatalogServiceModel
{
    /// <summary>
    /// Expression-bodied, so it is evaluated on each read, and for this model it always yields
    /// string.Empty. The class does nothing further with the value; how callers use it is decided
    /// outside this class.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    /// <summary>
    /// Builds a new List on every call and fills it in the written order, since List keeps
    /// insertion order. Two calls therefore return equal content in separate objects. A caller that
    /// reorders, removes or edits entries in one result leaves the next result untouched. The
    /// CatalogModel type is written with its full namespace, so the name binds to the Import type
    /// explicitly whatever other namespaces the using directives bring in.
    /// </summary>
    public List<Brivitro.Import.Models.Catalogs.CatalogModel> GetModel()
    {
        // Each of the 33 initializers sets ExternalTypeGuid, ExternalName, ExternalServiceType,
        // IsImported, AttributesMapping and ObjectTypeValue. Any other CatalogModel property keeps
        // whatever value the type itself gives it. ExternalServiceType is the same string in every
        // entry and IsImported is true in every entry. All ExternalName values are distinct, and
        // so are all ExternalTypeGuid strings. The ObjectTypeValue counts are 15 DBView, 5
        // DBFunction, 4 DBDatabase and 4 BasedefTable, plus one each of DBTable, Table, DBSchema,
        // DBTableColumn and DBTrigger.
        return new List<Brivitro.Import.Models.Catalogs.CatalogModel>
        {
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                // This exact string appears a second time, as ParentExternalTypeGuid of the
                // azure_synapse_lake_database_tablebasedef entry. That entry is the only one in
                // the list that sets a parent, so changing this value means changing the parent
                // reference to match, character for character. All identifiers are kept as plain
                // strings in the usual 8-4-4-4-12 hexadecimal layout. Nothing in this class parses
                // them, so a mistyped character compiles without complaint.
                ExternalTypeGuid = "25c94e36-7beb-bb11-efe1-1b7330b50c82",
                ExternalName = "azure_synapse_lake_database_table",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseTableattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBTable,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "c6b0863c-d67e-d2b9-6b9b-d6be323fac30",
                ExternalName = "azure_synapse_serverless_sql_view",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseServerlessSqlViewattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "eeece2b5-4644-79eb-18f1-d31d710bfc35",
                ExternalName = "azure_synapse_lake_database_tablebasedef",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseTablebasedefattributes,
                ParentExternalTypeGuid = "25c94e36-7beb-bb11-efe1-1b7330b50c82",
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.BasedefTable,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "74890e37-813f-b90c-c6bb-bcd5e1f3031d",
                ExternalName = "azure_synapse_sql_db",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseSqlDbattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBDatabase,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "ae1be11a-2e1d-9fc0-5af7-d2790f1d3ef3",
                ExternalName = "azure_synapse_lake_database_function",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseFunctionattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBFunction,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "34b35626-16cd-7c24-cc98-d9248043e76e",
                ExternalName = "azure_synapse_serverless_sql_schema",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseServerlessSqlSchemaattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "1cfd7ac5-e84f-0e3c-0fbe-6fcff364e8a0",
                ExternalName = "azure_synapse_serverless_sql_view_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseServerlessSqlViewColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "c0b9c21b-dc12-a794-23f7-8bb868e17833",
                ExternalName = "azure_synapse_dedicated_sql_schema",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDedicatedSqlSchemaattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "8a51a966-12aa-0dbd-3ea9-94096012bdb7",
                ExternalName = "azure_synapse_copy_activity",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseCopyActivityattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.BasedefTable,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "dcad83e6-0c44-51b3-7cf7-607806475996",
                ExternalName = "azure_synapse_dataflow_operation",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDataflowOperationattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBFunction,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "af9a73bc-df1a-169c-0a4d-4045ce2b9046",
                ExternalName = "azure_synapse_serverless_sql_table",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseServerlessSqlTableattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "2c86aff6-1ffd-3937-1424-ec57e6cd9d47",
                ExternalName = "azure_synapse_dedicated_sql_view_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDedicatedSqlViewColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBFunction,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "e45c6d98-345d-7c62-77d0-f308c640ddc6",
                ExternalName = "azure_synapse_lake_database",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "b5c43bb8-425d-34aa-a5f7-4231e776c13a",
                ExternalName = "azure_synapse_operation",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseOperationattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBFunction,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "fc349367-4686-1ece-c9cf-ed5459431cfd",
                ExternalName = "azure_synapse_sql_table",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseSqlTableattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "5e30847d-3d8a-c6f1-6c28-b20baffc03eb",
                ExternalName = "azure_synapse_sql_schema",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseSqlSchemaattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBSchema,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "1fb8e3ff-6010-ab6e-cd95-493770750d3f",
                ExternalName = "azure_synapse_dedicated_sql_view",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDedicatedSqlViewattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "171ae93e-c157-24eb-5a42-04b30f0e937e",
                ExternalName = "azure_synapse_lake_database_view_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseViewColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "46c8cac4-c40e-5a2b-9a7a-551a3649abf5",
                ExternalName = "azure_synapse_dedicated_sql_table",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDedicatedSqlTableattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "47c57cba-d374-e948-550c-ec2be46c44b0",
                ExternalName = "azure_synapse_columnbase",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseColumnbaseattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBDatabase,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "079d77f9-2126-0fd0-5ae9-7c687a5f1b5e",
                ExternalName = "azure_synapse_serverless_sql_db",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseServerlessSqlDbattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "77bc8e30-8d4d-65a7-77c4-14be85113bb6",
                ExternalName = "azure_synapse_sql_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseSqlColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBTableColumn,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "e7cd7e7c-5984-1cc2-15b0-cf1cfca5d4c1",
                ExternalName = "azure_synapse_basedef",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseBasedefattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBDatabase,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "68528407-4047-26a8-e8f2-e2daa043bcac",
                ExternalName = "azure_synapse_copy_operation",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseCopyOperationattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBFunction,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "ca4ae312-6d7a-3f75-57c4-bf0eab371412",
                ExternalName = "azure_synapse_dedicated_sql_db",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDedicatedSqlDbattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "90cd440f-6746-38dd-bb88-ca37e746f32b",
                ExternalName = "azure_synapse_dedicated_sql_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDedicatedSqlColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "7c6211d1-a760-9239-a396-433bf5c4f07d",
                ExternalName = "azure_synapse_lake_database_table_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseTableColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.BasedefTable,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "5477b8ef-a0d1-422a-0a90-57e53508435f",
                ExternalName = "azure_synapse_serverless_sql_column",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseServerlessSqlColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "b673ec8d-ba1f-8682-5d62-615600afa260",
                ExternalName = "azure_synapse_workspace",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseWorkspaceattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBDatabase,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "787c96e8-4dfd-b102-ed26-d915e282d968",
                ExternalName = "azure_synapse_pipeline",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapsePipelineattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "1354d9aa-cd1c-2769-8f37-f31b50a704c8",
                ExternalName = "azure_synapse_lake_database_view",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseLakeDatabaseViewattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBView,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "04264e36-0936-4997-9950-f3e81e009e4e",
                ExternalName = "azure_synapse_dataflow_activity",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseDataflowActivityattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.BasedefTable,
            },
            new Brivitro.Import.Models.Catalogs.CatalogModel
            {
                ExternalTypeGuid = "efa41c9a-5505-36b6-c277-75fcbff31c7b",
                ExternalName = "azure_synapse_activity",
                ExternalServiceType = "Azure Synapse Analytics",
                IsImported = true,
                AttributesMapping = AzureSynapseActivityattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DBTrigger,
            },
        };
    }

    /// <summary>
    /// Attribute names for the azure_synapse_lake_database_table entry, whose ObjectTypeValue is
    /// DBTable; the list has 20 names. Because the property is expression-bodied, each read builds
    /// a new list of new objects. Every call to GetModel therefore gets its own copy. All 11 names
    /// of the tablebasedef list below are also here. The 9 extra names are description,
    /// displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo, tableType and
    /// userDescription. The lake database view list reuses this one except tableType and adds two
    /// view text keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseTableattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // In every list of this file the entries are in case-insensitive alphabetical
                // order of ExternalAttribute, and no name appears twice within a list. Inserting a
                // new key at its sorted place keeps both rules easy to check by eye. Every
                // attribute in the file carries the same BrivitroField and AttributeOrigin values,
                // so ExternalAttribute is the only field that sets one entry apart from another.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "entityType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isRewriteEnabled",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastAccessTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originObjectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "partitioning",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "retention",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageDescriptor",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "tableType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "temporary",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_serverless_sql_view entry, which maps to DBView. Four
    /// other properties hold exactly the same twelve names: the serverless SQL table, SQL table,
    /// dedicated SQL view and dedicated SQL table lists. They are separate properties, so adding or
    /// removing a key here changes only this entry's mapping. Any change meant for all five types
    /// has to be repeated in each of the five lists.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseServerlessSqlViewattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Three keys appear only in the five identical twelve-name lists: modifiedTime,
                // objectType and principalId. Where a key is inserted follows from plain letter
                // comparison. For example, modifiedTime falls between displayName and name because
                // m comes after d and before n. principalId falls between owner and qualifiedName
                // because p comes after o and before q.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "principalId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Eleven names for the azure_synapse_lake_database_tablebasedef entry, which maps to
    /// BasedefTable. This is the only entry with ParentExternalTypeGuid set, and it points at the
    /// lake database table entry. Every name here also appears in the parent's list. None of the
    /// descriptive keys that most lists share, such as name, owner, description or qualifiedName,
    /// appears here.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseTablebasedefattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Four of these eleven keys, entityType, objectId, originObjectId and originType,
                // form the whole of the azure_synapse_basedef list further down. The remaining
                // seven are createTime, isRewriteEnabled, lastAccessTime, partitioning, retention,
                // storageDescriptor and temporary. All seven also appear in the lake database
                // table and lake database view lists.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "entityType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isRewriteEnabled",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastAccessTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originObjectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "partitioning",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "retention",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageDescriptor",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "temporary",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Eleven names for the azure_synapse_sql_db entry, which maps to DBDatabase. The serverless
    /// SQL database list holds the same eleven names as a separate property. The dedicated SQL
    /// database list holds these eleven plus createTime, location, resourceGroupName and
    /// subscriptionId, for 15 in all.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseSqlDbattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // collation comes first because it starts with c and sorts ahead of
                // compatibilityLevel at the third letter, l before m. compatibilityLevel and
                // ownerSid appear only in the three database lists. collation also appears in the
                // column lists of the lake database and in the columnbase list.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "compatibilityLevel",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ownerSid",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Seventeen names for the azure_synapse_lake_database_function entry, which maps to
    /// DBFunction. className, resourceUris and sparkFunctionType appear in no other list. ownerType
    /// is shared only with the lake database list. The four keys of the basedef list, entityType,
    /// objectId, originObjectId and originType, are all included.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseFunctionattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // className sorts ahead of createTime because both begin with c and the second
                // letters compare as l before r. By the same rule, resourceUris sits after
                // replicatedTo, since res follows rep. sparkFunctionType then falls between
                // resourceUris and userDescription.
                ExternalAttribute = "className",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "entityType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originObjectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ownerType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "resourceUris",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "sparkFunctionType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Nine names for the azure_synapse_serverless_sql_schema entry, which maps to DBView. The
    /// dedicated SQL schema list holds the same nine names as a separate property. The SQL schema
    /// list holds only schemaId, which is the one key these nine-name lists do not share with the
    /// eight common descriptive keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseServerlessSqlSchemaattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The nine keys are the eight common descriptive keys plus schemaId. schemaId
                // comes after replicatedTo because s follows r, and before userDescription because
                // s comes before u. A new key such as principalId would go between owner and
                // qualifiedName.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "schemaId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Sixteen names for the azure_synapse_serverless_sql_view_column entry, which maps to DBView.
    /// The dedicated SQL view column list has the same sixteen names, and its entry maps to
    /// DBFunction. Compared with the 15 names of the SQL column list, this list adds the eight
    /// common descriptive keys. It leaves out the two column encryption key names,
    /// encryptionAlgorithmName, encryptionType, encryptionTypeDesc, isHidden and isMasked.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseServerlessSqlViewColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // data_type is the only key in the file that uses an underscore, and it is stored
                // exactly as written. It sorts ahead of description because the second letters
                // compare as a before e. The type detail keys length, precision, scale,
                // systemTypeId, userTypeId and xmlCollectionId each sit at their alphabetical
                // place among the descriptive keys.
                ExternalAttribute = "data_type",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isXmlDocument",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "systemTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "xmlCollectionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Nine names for the azure_synapse_dedicated_sql_schema entry, which maps to DBView. The
    /// content matches the serverless SQL schema list key for key. The two lists stay separate
    /// properties, so a key added here does not reach the serverless schema entry unless it is
    /// added there too.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDedicatedSqlSchemaattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The order runs description, displayName, name, owner, qualifiedName,
                // replicatedFrom, replicatedTo, schemaId, userDescription. replicatedFrom precedes
                // replicatedTo because after the shared prefix replicated the next letters compare
                // as F before T. That comparison ignores case.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "schemaId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Fifteen names for the azure_synapse_copy_activity entry, which maps to BasedefTable.
    /// dataSize and rowCount appear in no other list. lastRunTime is shared with the dataflow
    /// activity and activity lists. errorMessage, inputs, outputs and status also appear in the
    /// operation, pipeline and activity lists.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseCopyActivityattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // dataSize is first because it begins da, ahead of description and displayName,
                // which begin de and di. rowCount sits between replicatedTo and status, since ro
                // follows re and r comes before s.
                ExternalAttribute = "dataSize",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastRunTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "rowCount",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Thirteen names for the azure_synapse_dataflow_operation entry, which maps to DBFunction. The
    /// operation and copy operation lists hold the same thirteen names. All three entries also map
    /// to DBFunction. The three lists stay independent properties, so each must be edited on its
    /// own.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDataflowOperationattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // columnMapping appears only in the three operation lists, and it sorts first
                // because co precedes de. Next come errorMessage and inputs, between displayName
                // and name. outputs follows name, and status comes just before userDescription.
                ExternalAttribute = "columnMapping",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_serverless_sql_table entry, which maps to DBView. The
    /// list matches the serverless SQL view list key for key. One of those two lists can gain or
    /// lose a key without changing the other, because each is built by its own property.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseServerlessSqlTableattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The keys run from createTime to userDescription and include modifiedTime,
                // objectType and principalId. Those three appear only in the five SQL table and
                // view lists. createTime comes first because cr sorts ahead of de.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "principalId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Sixteen names for the azure_synapse_dedicated_sql_view_column entry, whose ObjectTypeValue
    /// is DBFunction. The keys match the serverless SQL view column list, which maps to DBView. The
    /// attribute names alone therefore do not tell the two entries' Brivitro object types apart.
    /// That comes only from ObjectTypeValue in GetModel.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDedicatedSqlViewColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Keys run from data_type to xmlCollectionId. isXmlDocument sits after displayName
                // and before length, since i lies between d and l. userTypeId follows
                // userDescription because the letters after user compare as D before T, ignoring
                // case. xmlCollectionId comes last because x is the highest first letter here.
                ExternalAttribute = "data_type",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isXmlDocument",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "systemTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "xmlCollectionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Fourteen names for the azure_synapse_lake_database entry, which maps to DBView. The list
    /// holds the eight common descriptive keys, the four basedef keys, ownerType and source.
    /// ownerType is shared with the lake database function list, and source with the dataflow
    /// activity list.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // entityType falls between displayName and name because e lies between d and n.
                // owner precedes ownerType because a shorter string that is a prefix of a longer
                // one sorts first. source comes after replicatedTo and before userDescription.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "entityType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originObjectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ownerType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "source",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Thirteen names for the azure_synapse_operation entry, which maps to DBFunction. The list is
    /// the same as the dataflow operation and copy operation lists. Each of the three properties is
    /// read once, by its own entry in GetModel.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseOperationattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Order is columnMapping, description, displayName, errorMessage, inputs, name,
                // outputs, owner, qualifiedName, replicatedFrom, replicatedTo, status,
                // userDescription. outputs precedes owner because after the shared letter o the
                // next letters compare as u before w.
                ExternalAttribute = "columnMapping",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_sql_table entry. This is the only entry whose
    /// ObjectTypeValue is Table, not DBTable. The names match the serverless and dedicated SQL
    /// table and view lists exactly.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseSqlTableattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // createTime, modifiedTime and objectType appear together only in the twelve-name
                // table and view lists. A key added between them has to follow the same
                // letter-by-letter comparison. For instance, lastAccessTime would go between
                // displayName and modifiedTime.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "principalId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// A single name for the azure_synapse_sql_schema entry. This is the only entry whose
    /// ObjectTypeValue is DBSchema. It is the shortest list in the file. The serverless and
    /// dedicated schema lists hold this same key plus the eight common descriptive keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseSqlSchemaattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // With one entry the list is trivially in order. A new key goes before schemaId if
                // it compares lower, as description does, or after it if it compares higher, as
                // userDescription does.
                ExternalAttribute = "schemaId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_dedicated_sql_view entry, which maps to DBView. The list
    /// is identical to the serverless SQL view, serverless SQL table, SQL table and dedicated SQL
    /// table lists. Only its ExternalName and identifier string in GetModel tie it to this entry.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDedicatedSqlViewattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The order runs createTime, description, displayName, modifiedTime, name,
                // objectType, owner, principalId, qualifiedName, replicatedFrom, replicatedTo,
                // userDescription. objectType sorts before owner because the second letters
                // compare as b before w.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "principalId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Eighteen names for the azure_synapse_lake_database_view_column entry, which maps to DBView.
    /// The lake database table column list holds the same eighteen names, and its entry maps to
    /// BasedefTable. All ten columnbase names are included, and the other eight are the common
    /// descriptive keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseViewColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // isComplexType, isNullable and isTableType are ordered by their third letters, c
                // before n before t. typeFamily precedes typeName because F comes before N when
                // case is ignored. Both follow scale and precede userDescription, since t lies
                // between s and u.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isComplexType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isNullable",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isTableType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "properties",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "typeFamily",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "typeName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_dedicated_sql_table entry, which maps to DBView. These
    /// are the same keys as in the other four twelve-name SQL table and view lists. The same key
    /// set with a different ObjectTypeValue appears in the SQL table entry, which maps to Table.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDedicatedSqlTableattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // principalId sits between owner and qualifiedName. owner and principalId differ
                // at the first letter, o before p. qualifiedName then follows because q comes
                // after p.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "principalId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Ten names for the azure_synapse_columnbase entry, which maps to DBDatabase. None of the
    /// eight common descriptive keys is present. Every name here also appears in both lake database
    /// column lists, which add those eight keys to reach 18.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseColumnbaseattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The sequence collation, isComplexType, isNullable, isTableType, length,
                // precision, properties, scale, typeFamily, typeName follows letter order.
                // precision precedes properties because at the third letter e comes before o.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isComplexType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isNullable",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isTableType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "properties",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "typeFamily",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "typeName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Eleven names for the azure_synapse_serverless_sql_db entry, which maps to DBView. The list
    /// matches the SQL database list, whose entry maps to DBDatabase. The dedicated SQL database
    /// list extends the same eleven names with four more.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseServerlessSqlDbattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // compatibilityLevel follows collation because the third letters compare as l
                // before m. ownerSid follows owner because the shorter prefix sorts first.
                // userDescription closes the list as the only key beginning with u.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "compatibilityLevel",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ownerSid",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Fifteen names for the azure_synapse_sql_column entry. This is the only entry whose
    /// ObjectTypeValue is DBTableColumn. The eight common descriptive keys are absent. The
    /// dedicated and serverless SQL column lists contain all fifteen names plus those eight, for 23
    /// each.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseSqlColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The two column encryption key names share the prefix columnEncryptionKey, so
                // they are ordered by the next letter, D before I. Both come ahead of data_type
                // because co precedes da. encryptionAlgorithmName, encryptionType and
                // encryptionTypeDesc follow. Type precedes TypeDesc because the shorter prefix
                // sorts first.
                ExternalAttribute = "columnEncryptionKeyDatabaseName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "columnEncryptionKeyId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "data_type",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionAlgorithmName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionTypeDesc",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isHidden",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isMasked",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isXmlDocument",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "systemTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "xmlCollectionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Four names for the azure_synapse_basedef entry, which maps to DBDatabase. The same four keys
    /// appear in the lake database table, tablebasedef, function, database and view lists. No other
    /// attribute in this list overlaps with the common descriptive keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseBasedefattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // objectId precedes originObjectId because the second letters compare as b before
                // r. originObjectId precedes originType because after origin the next letters
                // compare as O before T, ignoring case.
                ExternalAttribute = "entityType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originObjectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Thirteen names for the azure_synapse_copy_operation entry, which maps to DBFunction. The key
    /// set is identical to the operation and dataflow operation lists. Unlike the copy activity
    /// list, it has no dataSize, lastRunTime or rowCount.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseCopyOperationattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // columnMapping appears only in the three operation lists. status sits between
                // replicatedTo and userDescription, since s lies between r and u.
                ExternalAttribute = "columnMapping",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Fifteen names for the azure_synapse_dedicated_sql_db entry, which maps to DBView. This is
    /// the SQL database list plus createTime, location, resourceGroupName and subscriptionId.
    /// location, resourceGroupName and subscriptionId are shared only with the workspace list.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDedicatedSqlDbattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // createTime follows compatibilityLevel because after c the next letters compare
                // as o before r. location falls between displayName and name, and
                // resourceGroupName falls between replicatedTo and subscriptionId.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "compatibilityLevel",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "location",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "ownerSid",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "resourceGroupName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "subscriptionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twenty-three names for the azure_synapse_dedicated_sql_column entry, which maps to DBView.
    /// It and the serverless SQL column list are the longest lists in the file. They hold the same
    /// keys: the fifteen SQL column names plus the eight common descriptive keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDedicatedSqlColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The full order interleaves the two key groups alphabetically. description and
                // displayName sit between data_type and encryptionAlgorithmName. name and owner
                // sit between length and precision. qualifiedName and the two replicated keys sit
                // between precision and scale.
                ExternalAttribute = "columnEncryptionKeyDatabaseName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "columnEncryptionKeyId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "data_type",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionAlgorithmName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionTypeDesc",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isHidden",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isMasked",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isXmlDocument",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "systemTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "xmlCollectionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Eighteen names for the azure_synapse_lake_database_table_column entry, which maps to
    /// BasedefTable. The same eighteen names make up the lake database view column list, whose
    /// entry maps to DBView. Both are supersets of the ten columnbase names.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseTableColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // properties sorts after precision, since at the third letter o follows e, and
                // before qualifiedName, since p precedes q. typeFamily and typeName come after
                // scale and before userDescription.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isComplexType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isNullable",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isTableType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "properties",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "typeFamily",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "typeName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twenty-three names for the azure_synapse_serverless_sql_column entry, which maps to DBView.
    /// It has the same keys as the dedicated SQL column list. The SQL column list holds fifteen of
    /// them and maps to DBTableColumn instead.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseServerlessSqlColumnattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // isHidden, isMasked and isXmlDocument are ordered by the letter after is: H, M,
                // X. All three sit after encryptionTypeDesc and before length, because i lies
                // between e and l.
                ExternalAttribute = "columnEncryptionKeyDatabaseName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "columnEncryptionKeyId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "data_type",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionAlgorithmName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryptionTypeDesc",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isHidden",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isMasked",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isXmlDocument",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "precision",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "scale",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "systemTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userTypeId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "xmlCollectionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_workspace entry, which maps to DBDatabase. It shares
    /// location, resourceGroupName and subscriptionId with the dedicated SQL database list. Unlike
    /// that list, it has none of collation, compatibilityLevel or ownerSid.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseWorkspaceattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // location goes between displayName and name because l lies between d and n.
                // resourceGroupName follows replicatedTo because the letters after re compare as s
                // after p. subscriptionId comes before userDescription.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "location",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "resourceGroupName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "subscriptionId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twelve names for the azure_synapse_pipeline entry, which maps to DBView. The activity list
    /// is this same list plus lastRunTime. Copy activity and dataflow activity extend it further.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapsePipelineattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // errorMessage, inputs, outputs and status are shared with the operation and
                // activity lists. Here they sit among the common descriptive keys in alphabetical
                // order. errorMessage precedes inputs because e comes before i.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Twenty-one names for the azure_synapse_lake_database_view entry, which maps to DBView. The
    /// list is the twenty lake database table names without tableType, plus viewExpandedText and
    /// viewOriginalText. Those two keys appear in no other list.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseLakeDatabaseViewattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // viewExpandedText and viewOriginalText come last because v follows u in
                // userDescription. Between the two, after the shared prefix view, the next letters
                // compare as E before O. temporary keeps its place between storageDescriptor and
                // userDescription.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "entityType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "isRewriteEnabled",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastAccessTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originObjectId",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "originType",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "partitioning",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "retention",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageDescriptor",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "temporary",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "viewExpandedText",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "viewOriginalText",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Sixteen names for the azure_synapse_dataflow_activity entry, which maps to BasedefTable.
    /// This is the activity list plus DSL, sink and source. DSL and sink appear nowhere else, and
    /// source is shared with the lake database list.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseDataflowActivityattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // DSL is the only upper-case key and sits after displayName. Case-insensitively,
                // dsl compares against displayname as s after i. An ordinal case-sensitive sort
                // would move DSL ahead of description, since upper-case D sorts below lower-case
                // d. sink precedes source because i comes before o.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "DSL",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastRunTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "sink",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "source",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };

    /// <summary>
    /// Thirteen names for the azure_synapse_activity entry. This is the only entry whose
    /// ObjectTypeValue is DBTrigger. The list is the pipeline list plus lastRunTime. Copy activity
    /// and dataflow activity add further keys to this base.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSynapseActivityattributes =>
        new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // lastRunTime falls between inputs and name because l lies between i and n. With
                // that one key removed, the list would hold exactly the same keys as the pipeline
                // list.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "errorMessage",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "inputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastRunTime",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "outputs",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum.Catalog,
            },
        };
}
