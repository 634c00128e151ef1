/*
 * Declares, as fixed data, seven catalog entity types that all carry the service type string
 * "Azure SQL Managed Instance". GetModel returns one CatalogModel per type, and each entry takes
 * its attribute list from one of the seven private static properties declared below it. Each of
 * those properties builds a new list on every read, so every GetModel call returns fresh objects,
 * and changing them does not affect later calls. No state is kept between calls and no call order
 * is required. Every attribute entry has an empty BrivitroField and the Root origin.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. It holds no fields, and
    /// nothing is cached. Callers reach its data only through MainObjectTypeCode and GetModel,
    /// which come from ICatalogServiceModel.
    /// </summary>
    class AzureSqlManagedInstanceModel : ICatalogServiceModel
    {
        /// <summary>
        /// The getter-only property returns String.Empty on every read and has no setter. Any
        /// caller that reads it gets the same empty value for this service.
        /// </summary>
        public string MainObjectTypeCode { get => String.Empty; }

        /// <summary>
        /// Builds and returns a new list with exactly seven entries on each call. The order is view
        /// column, database, schema, table, view, instance, then column. This follows neither the
        /// containment hierarchy nor alphabetical order, so a caller that needs either order must
        /// sort the list itself.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // All seven ExternalName values differ, and so do all seven ExternalTypeGuid strings.
            // ObjectTypeValue does not identify an entry on its own. azure_sql_mi_db and
            // azure_sql_mi_schema both map to AtlasDatabase, and azure_sql_mi_view_column and
            // azure_sql_mi_column both map to AtlasColumn. A lookup by object type can therefore
            // match two entries. Each AttributesMapping reads its property while this list is
            // being built, so every entry gets its own new attribute list. To add a type, add an
            // entry here and a matching property below.
            return new List<CatalogModel>
            {
                new CatalogModel { ExternalTypeGuid = "974d42b6-176d-66e2-25fd-e6a85eb63d9c", ExternalName = "azure_sql_mi_view_column", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiViewColumnattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AtlasColumn},
                new CatalogModel { ExternalTypeGuid = "cb58eefc-1ad8-b578-4a59-4173567287be", ExternalName = "azure_sql_mi_db", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiDbattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AtlasDatabase},
                new CatalogModel { ExternalTypeGuid = "8bbe5917-e45e-48e7-1fbc-a26221e644cd", ExternalName = "azure_sql_mi_schema", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiSchemaattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AtlasDatabase},
                new CatalogModel { ExternalTypeGuid = "70578275-85e3-9dbe-c669-c89df6a47ef7", ExternalName = "azure_sql_mi_table", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiTableattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AtlasTable},
                new CatalogModel { ExternalTypeGuid = "166b6b17-33c4-fcb1-7158-963b6854b20d", ExternalName = "azure_sql_mi_view", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiViewattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AtlasView},
                new CatalogModel { ExternalTypeGuid = "5e297553-4937-9617-0169-6c1b6e77e560", ExternalName = "azure_sql_mi", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlmi},
                new CatalogModel { ExternalTypeGuid = "59a5fafa-66e9-950f-80dc-b00fe2a7d23c", ExternalName = "azure_sql_mi_column", ExternalServiceType = "Azure SQL Managed Instance", IsImported = true, AttributesMapping = AzureSqlMiColumnattributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AtlasColumn},
            };
        }

        /// <summary>
        /// Attribute names for azure_sql_mi_view_column, 16 in all. Each of the 16 also appears in
        /// the azure_sql_mi_column list. That list adds eight more: the two columnEncryptionKey
        /// names, encryptionAlgorithmName, encryptionType, encryptionTypeDesc, isHidden, isMasked
        /// and sqlDescription.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiViewColumnattributes
        {
            // The getter has no backing field. It constructs the list again on each access, so two
            // reads return two distinct list instances with equal contents.
            get
            {
                // Every entry follows one shape: the external attribute name, an empty
                // BrivitroField, and the Root origin. As in the other lists, names run in
                // alphabetical order when case is ignored; data_type sorts before description
                // because 'a' precedes 'e'. Eight names appear in all seven lists: description,
                // displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
                // userDescription. The remaining eight here (data_type, isXmlDocument, length,
                // precision, scale, systemTypeId, userTypeId, xmlCollectionId) belong only to the
                // two column lists.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "data_type", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "isXmlDocument", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "precision", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "systemTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "xmlCollectionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }

        /// <summary>
        /// Attribute names for azure_sql_mi_db, 11 in all. The eight names shared by every list are
        /// here, plus three found in no other list: collation, compatibilityLevel and ownerSid.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiDbattributes
        {
            // As with every property in this class, each read builds a new list rather than
            // returning a stored one.
            get
            {
                // The alphabetical order holds: compatibilityLevel comes after collation, and
                // ownerSid after owner, because each shorter name is also a prefix. All 11 entries
                // carry an empty BrivitroField and the Root origin.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "collation", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "compatibilityLevel", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "ownerSid", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }

        /// <summary>
        /// Attribute names for azure_sql_mi_schema, 9 in all, the shortest list in the class. It
        /// holds the eight names shared by every list plus schemaId, which no other list has. This
        /// entry maps to the same object type as azure_sql_mi_db, but the two attribute lists
        /// differ in all four of their non-shared names.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiSchemaattributes
        {
            // Each read returns a new list instance, so mutating one does not change what later
            // reads or GetModel calls see.
            get
            {
                // schemaId sits between replicatedTo and userDescription, which keeps the list in
                // alphabetical order. All nine entries carry an empty BrivitroField and the Root
                // origin.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "schemaId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }

        /// <summary>
        /// Attribute names for azure_sql_mi_table, 12 in all. These are the eight shared names plus
        /// createTime, modifiedTime, objectType and principalId. The names and their order exactly
        /// match the azure_sql_mi_view list, even though the two entries map to different object
        /// types, AtlasTable and AtlasView.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiTableattributes
        {
            // Like the other getters, this one allocates and fills a new list on each call.
            get
            {
                // The two time attributes, createTime and modifiedTime, sort into first and fourth
                // place alphabetically. All 12 entries carry an empty BrivitroField and the Root
                // origin.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "objectType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "principalId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }

        /// <summary>
        /// Attribute names for azure_sql_mi_view, 12 in all, identical in name and order to the
        /// table list. The two lists are written out separately, so a change to one is not applied
        /// to the other and must be repeated by hand to keep them equal.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiViewattributes
        {
            // Each read builds a new list rather than sharing the table list's instances.
            get
            {
                // The twelve names are the eight shared names plus createTime, modifiedTime,
                // objectType and principalId. All 12 entries carry an empty BrivitroField and the
                // Root origin.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "objectType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "principalId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }

        /// <summary>
        /// Attribute names for azure_sql_mi, 14 in all. These are the eight shared names plus
        /// createTime and five names found in no other list: hostname, location, port,
        /// resourceGroupName and subscriptionId. This is the only entry that maps to the AzureSqlmi
        /// object type.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiattributes
        {
            // The getter constructs a new list on every access, the same as the other six
            // properties.
            get
            {
                // The alphabetical order puts hostname, location and port among the shared names,
                // and resourceGroupName and subscriptionId just before userDescription. All 14
                // entries carry an empty BrivitroField and the Root origin.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "hostname", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "location", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "port", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "resourceGroupName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "subscriptionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }

        /// <summary>
        /// Attribute names for azure_sql_mi_column, 24 in all, the longest list in the class. It is
        /// a superset of the 16-name view column list. Both entries map to AtlasColumn, so the
        /// attribute list and the external name or type GUID are what tell them apart.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlMiColumnattributes
        {
            // Each read returns a new list of 24 new entries, with nothing cached between reads.
            get
            {
                // Alphabetical order places columnEncryptionKeyDatabaseName before
                // columnEncryptionKeyId, and encryptionType before encryptionTypeDesc, because in
                // each pair the names share a prefix and 'D' sorts before 'I'. sqlDescription
                // appears only here, next to the shared description and userDescription names. All
                // 24 entries carry an empty BrivitroField and the Root origin.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "columnEncryptionKeyDatabaseName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "columnEncryptionKeyId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "data_type", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "encryptionAlgorithmName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "encryptionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "encryptionTypeDesc", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "isHidden", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "isMasked", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "isXmlDocument", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "precision", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "sqlDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "systemTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "userTypeId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                    new CatalogAttributesModel { ExternalAttribute = "xmlCollectionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Root},
                };
            }
        }
    }
}
