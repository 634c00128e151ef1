/*
 * Supplies a fixed catalog mapping for one external service type through the ICatalogServiceModel
 * members. GetModel builds six CatalogModel entries, and each entry takes its AttributesMapping
 * from one of six private static properties. Every read of those properties builds new
 * CatalogAttributesModel objects, so one GetModel call creates 88 of them (12 + 9 + 24 + 12 + 16 +
 * 15), plus the six entries and the outer list. There is no field, cache or shared state, so calls
 * need no particular order and no two calls share objects. Eight keys appear in all six lists:
 * description, displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
 * userDescription.
 */
namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

/// <summary>
/// Fixed mapping for one catalog service type. The class has no fields or state, so every instance
/// returns equal data on every call.
/// </summary>
internal class AzureSqlDataWarehouseModel : ICatalogServiceModel
{
    /// <summary>
    /// Expression-bodied, so each read evaluates string.Empty and no instance can hold a different
    /// value. GetModel never reads this property; each of its six entries sets its own
    /// ObjectTypeValue. Changing this value therefore changes nothing in the list GetModel returns.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    /// <summary>
    /// All six entries set the same ExternalServiceType text and IsImported to true. Keep that text
    /// identical when adding or editing an entry, or the new entry will differ from the rest.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // There are six entries, one per catalog type. The column and view column entries both map
        // to ObjectType.Column, so the object type alone cannot tell them apart. ExternalName and
        // ExternalTypeGuid do. Each call returns a newly built list.
        return [
            new CatalogModel()
            {
                // Each of the six ExternalTypeGuid literals is distinct. Together with
                // ExternalName, it separates the two entries that share ObjectType.Column, so
                // reusing one identifier for two entries would leave them indistinguishable.
                ExternalTypeGuid = "4152a3b9-ab04-3d4f-0a21-deb5c31f8398",
                ExternalName = "azure_sql_dw_table",
                ExternalServiceType = "Azure SQL Data Warehouse",
                IsImported = true,
                AttributesMapping = AzureSqlDwTableattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "62e1930f-5b3e-c94a-3dd3-b6fb2ec67610",
                ExternalName = "azure_sql_dw_schema",
                ExternalServiceType = "Azure SQL Data Warehouse",
                IsImported = true,
                AttributesMapping = AzureSqlDwSchemaattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "7f18730e-3d2f-4783-4d85-60f6c2a6ffdc",
                ExternalName = "azure_sql_dw_column",
                ExternalServiceType = "Azure SQL Data Warehouse",
                IsImported = true,
                AttributesMapping = AzureSqlDwColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "74eba78f-b9fe-4cc7-8182-edd56239eb3d",
                ExternalName = "azure_sql_dw_view",
                ExternalServiceType = "Azure SQL Data Warehouse",
                IsImported = true,
                AttributesMapping = AzureSqlDwViewattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "2abe974e-242f-5a4e-a01d-15f764b34f52",
                ExternalName = "azure_sql_dw_view_column",
                ExternalServiceType = "Azure SQL Data Warehouse",
                IsImported = true,
                AttributesMapping = AzureSqlDwViewColumnattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "f5d2b906-278a-e0c3-a44a-41013eb4cc1e",
                ExternalName = "azure_sql_dw",
                ExternalServiceType = "Azure SQL Data Warehouse",
                IsImported = true,
                AttributesMapping = AzureSqlDwattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ExternalSystem
            },
        ];
    }
    /// <summary>
    /// Expression-bodied property, so every read builds a new list with new attribute objects. Each
    /// GetModel call therefore gets its own instances, and a caller that edits one result cannot
    /// change another call's result. The table list holds twelve keys.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSqlDwTableattributes =>
    [
        new CatalogAttributesModel
        {
            // Every entry in the six lists sets BrivitroField to the same literal, so
            // ExternalAttribute is the only field that differs between entries in this file. Two
            // entries with the same key would therefore be identical, and no list here repeats a
            // key. Of these twelve table keys, modifiedTime, objectType and principalId appear
            // only in the table and view lists. createTime appears in those two lists and also in
            // the ExternalSystem list.
            ExternalAttribute = "createTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "modifiedTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "objectType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "principalId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
    ];
    /// <summary>
    /// Schemas carry 9 keys. Unlike tables and views, they have no createTime, modifiedTime,
    /// objectType or principalId, and they add schemaId, which appears in no other list.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSqlDwSchemaattributes =>
    [
        new CatalogAttributesModel
        {
            // The count comes from the eight keys shared by all six lists, plus schemaId: 8 + 1 =
            // 9. The eight common keys are written out again as separate literals in every list.
            // Renaming one of them means editing it in six places; otherwise the lists will
            // disagree on that key.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "schemaId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
    ];
    /// <summary>
    /// Table columns carry 24 keys, the longest list in the file. As in all six lists, every entry
    /// here uses AttributeOrigin Specified.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSqlDwColumnattributes =>
    [
        new CatalogAttributesModel
        {
            // Keys in every list are in alphabetical order, ignoring case. Nothing in this file
            // relies on that order; it only makes the lists easy to compare side by side.
            ExternalAttribute = "columnEncryptionKeyDatabaseName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "columnEncryptionKeyId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "data_type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "encryptionAlgorithmName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "encryptionType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "encryptionTypeDesc",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "isHidden",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "isMasked",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "isXmlDocument",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "length",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "precision",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "scale",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "sqlDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "systemTypeId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userTypeId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "xmlCollectionId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
    ];
    /// <summary>
    /// Views carry the same twelve keys as tables, in the same order. The lists are separate, so an
    /// edit to one is not reflected in the other.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSqlDwViewattributes =>
    [
        new CatalogAttributesModel
        {
            // Position by position this list matches the table list, from createTime first to
            // userDescription twelfth. GetModel attaches it to the entry mapped to ObjectType.View
            // and attaches the table list to ObjectType.Table. Although the keys match, each
            // object type receives its own list instances. A key added here but not to the table
            // list makes the two object types differ, and the one-to-one match no longer holds.
            ExternalAttribute = "createTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "modifiedTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "objectType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "principalId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
    ];
    /// <summary>
    /// View columns carry 16 keys. That is the 24 table-column keys minus eight:
    /// columnEncryptionKeyDatabaseName, columnEncryptionKeyId, encryptionAlgorithmName,
    /// encryptionType, encryptionTypeDesc, isHidden, isMasked and sqlDescription. The two column
    /// lists are separate literals, so a key added to one is not added to the other.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSqlDwViewColumnattributes =>
    [
        new CatalogAttributesModel
        {
            // "data_type" is in snake case while every other key is camelCase. It is spelled the
            // same way in both column lists, so any change to its spelling must be made in both.
            ExternalAttribute = "data_type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "isXmlDocument",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "length",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "precision",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "scale",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "systemTypeId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userTypeId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "xmlCollectionId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
    ];
    /// <summary>
    /// Attributes for the entry mapped to ExternalSystem, 15 keys in all. Of these, collation,
    /// compatibilityLevel, location, ownerSid, resourceGroupName and subscriptionId appear in no
    /// other list.
    /// </summary>
    private static List<CatalogAttributesModel> AzureSqlDwattributes =>
    [
        new CatalogAttributesModel
        {
            // The count is the eight keys common to all lists, plus createTime, plus the six keys
            // unique to this list: 8 + 1 + 6 = 15. This list belongs to the entry whose
            // ExternalName is azure_sql_dw, the only one of the six names with no further suffix.
            // Its ObjectTypeValue is ExternalSystem, and it is the only entry not mapped to Table,
            // Schema, Column or View. The keys keep the same case-insensitive alphabetical order
            // as the other lists, so ownerSid comes right after owner.
            ExternalAttribute = "collation",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "compatibilityLevel",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "createTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "location",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "ownerSid",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "resourceGroupName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "subscriptionId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
        new CatalogAttributesModel
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.Specified
        },
    ];
}
