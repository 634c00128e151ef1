/*
 * Declares five Azure Data Explorer entity types for catalog import and, for each, the external
 * attribute names to read. GetModel returns one CatalogModel per type, joining a fixed GUID string
 * and an external type name to an object type value and to an attribute list from one of five
 * private static properties. Each of those getters builds a new list on every read, with every
 * entry marked Imported and its BrivitroField left empty. No fields exist, so no state is shared
 * between calls and no call order is needed.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. It holds no instance data, so any
    /// two instances return equal models and attribute lists.
    /// </summary>
    class AzureDataExplorerModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns string.Empty on every read. None of the ExternalName values built in GetModel is
        /// given here.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds a new five-entry list on each call, in the order database, cluster, column,
        /// table, function. Reordering the initializer changes the order every caller receives.
        /// Each entry gets its AttributesMapping from a static getter, so each call also gets new
        /// attribute lists.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // All five entries share ExternalServiceType "Azure Data Explorer" and IsImported =
            // true. Only ExternalTypeGuid, ExternalName, AttributesMapping and ObjectTypeValue
            // differ between them.
            var model = new List<CatalogModel>
            {
                new CatalogModel {
                    // The GUID strings are plain literals that are neither parsed nor checked
                    // here, so a mistyped one still compiles. ObjectTypeValue does not separate
                    // the types: database, cluster, column and table all map to
                    // ObjectType.Database, and only the function entry maps to ObjectRoutine.
                    // ExternalName or ExternalTypeGuid is what tells the four Database entries
                    // apart.
                    ExternalTypeGuid = "e7b018e7-3556-de05-2c2a-2cc726a31446",
                    ExternalName = "azure_data_explorer_database",
                    ExternalServiceType = "Azure Data Explorer",
                    IsImported = true,
                    AttributesMapping = AzureDataExplorerDatabaseattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel {
                    ExternalTypeGuid = "729fbe4f-79e3-1fe6-2029-68b981c6a30e",
                    ExternalName = "azure_data_explorer_cluster",
                    ExternalServiceType = "Azure Data Explorer",
                    IsImported = true,
                    AttributesMapping = AzureDataExplorerClusterattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel {
                    ExternalTypeGuid = "4c1ba60b-a584-6501-6d20-7fbe4e51f2f1",
                    ExternalName = "azure_data_explorer_column",
                    ExternalServiceType = "Azure Data Explorer",
                    IsImported = true,
                    AttributesMapping = AzureDataExplorerColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel {
                    ExternalTypeGuid = "270d04bc-dba2-9b9d-4d6a-1c74888638a8",
                    ExternalName = "azure_data_explorer_table",
                    ExternalServiceType = "Azure Data Explorer",
                    IsImported = true,
                    AttributesMapping = AzureDataExplorerTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel {
                    ExternalTypeGuid = "76f16eea-5d7c-99f6-8d33-5ae030ee0f5e",
                    ExternalName = "azure_data_explorer_function",
                    ExternalServiceType = "Azure Data Explorer",
                    IsImported = true,
                    AttributesMapping = AzureDataExplorerFunctionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectRoutine
                }
            };
            // Hands back the list it just built. Nothing else holds a reference to it, so a caller
            // may change it without affecting later calls, because each call rebuilds it.
            return model;
        }
        /// <summary>
        /// Attribute list for the azure_data_explorer_database entry. Eight names appear in every
        /// list in this class: description, displayName, name, owner, qualifiedName,
        /// replicatedFrom, replicatedTo and userDescription. This list adds createTime,
        /// databaseSizeInBytes, hotCachePeriod, location, modifiedTime, resourceGroupName,
        /// softDeletePeriod and subscriptionId, which gives 8 + 8 = 16.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDataExplorerDatabaseattributes
        {
            // The getter runs its initializer on every read. Reading the property twice gives two
            // separate lists with equal contents.
            get
            {
                // Each mapping entry leaves BrivitroField empty and marks AttributeOrigin as
                // Imported. No attribute is bound to a target field here, so any binding must be
                // made after this list is returned. This list has 16 entries, kept in alphabetical
                // order.
                var attributesMapping = new List<CatalogAttributesModel>() {
                    new CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "databaseSizeInBytes", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "hotCachePeriod", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "location", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "resourceGroupName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "softDeletePeriod", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "subscriptionId", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported }
                  };
                // Returns the new list; GetModel stores it directly in the database entry's
                // AttributesMapping.
                return attributesMapping;
            }
        }
        /// <summary>
        /// Attribute list for the azure_data_explorer_cluster entry. It is the database list
        /// without databaseSizeInBytes, hotCachePeriod, modifiedTime and softDeletePeriod, plus
        /// clusterUri, which gives 16 − 4 + 1 = 13 entries.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDataExplorerClusterattributes
        {
            // Like every getter in this class, it builds a fresh list per read, so changes to the
            // cluster mapping of one model never reach another.
            get
            {
                // All 13 entries leave BrivitroField as "" and set AttributeOrigin to Imported, as
                // in the database list. Names stay in alphabetical order, with clusterUri placed
                // first before createTime.
                var attributesMapping = new List<CatalogAttributesModel>() {
                    new CatalogAttributesModel { ExternalAttribute = "clusterUri", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "location", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "resourceGroupName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "subscriptionId", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported }
                  };

                // Returns the freshly built cluster list to GetModel.
                return attributesMapping;
            }
        }
        /// <summary>
        /// Attribute list for the azure_data_explorer_column entry. It holds only the eight names
        /// shared by every list plus data_type, nine entries in all. No time, location or
        /// subscription names appear here.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDataExplorerColumnattributes
        {
            // Builds a new list per read, as the other getters do.
            get
            {
                // data_type is written with an underscore, unlike the camel-case names around it,
                // and it is the only name in this class spelled that way. Each entry is stored as
                // the exact string shown, so changing its spelling changes the stored
                // ExternalAttribute. Alphabetically it sorts before description, so it comes
                // first.
                var attributesMapping = new List<CatalogAttributesModel>() {
                    new CatalogAttributesModel { ExternalAttribute = "data_type", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported }
                  };
                // Returns the nine-entry column list to GetModel.
                return attributesMapping;
            }
        }

        /// <summary>
        /// Attribute list for the azure_data_explorer_table entry. It holds the eight shared names
        /// plus docString and folder, giving 8 + 2 = 10 entries. The function list contains these
        /// same ten names and adds more of its own.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDataExplorerTableattributes
        {
            // Builds a new list per read, so the table mapping held by one model is never shared
            // with another.
            get
            {
                // Entries are in alphabetical order, with docString after displayName and folder
                // after docString. Every BrivitroField is "" and every origin is Imported.
                var attributesMapping = new List<CatalogAttributesModel>() {
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "docString", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "folder", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported }
                  };
                // Returns the ten-entry table list to GetModel.
                return attributesMapping;
            }
        }

        /// <summary>
        /// Attribute list for the azure_data_explorer_function entry, the only entry whose
        /// ObjectTypeValue is ObjectRoutine. It holds the ten table names plus errorMessage,
        /// functionBody, inputs, outputs and status, giving 10 + 5 = 15 entries, the second-largest
        /// list after the database one.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDataExplorerFunctionattributes
        {
            // Builds a new list per read, as every attribute getter in this class does.
            get
            {
                // The fifteen names stay in alphabetical order, from description through
                // userDescription. As in every other list, BrivitroField stays "" and
                // AttributeOrigin is Imported, so no name is bound to a target field here.
                var attributesMapping = new List<CatalogAttributesModel>() {
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "docString", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "folder", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "functionBody", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported },
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin= CatalogAttributeOrigin.CatalogAttributeOriginEnum.Imported }
                  };
                // Returns the fifteen-entry function list to GetModel.
                return attributesMapping;
            }
        }
    }
}
