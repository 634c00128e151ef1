/*
 * Defines how five Azure Data Lake Storage Gen2 entity types from an external catalog map onto the
 * application's object types, for use through the ICatalogServiceModel contract. GetModel builds
 * one CatalogModel per external type. To each it attaches the attribute list from a matching
 * private static property. Those properties hold no state: each getter builds a new list on every
 * read, and GetModel builds a new outer list on every call. A caller that edits a returned list
 * therefore cannot change what a later call sees, and the members can be called in any order.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Has no fields and no constructor logic, so every instance returns equal data and instances
    /// are interchangeable wherever the interface is consumed.
    /// </summary>
    class AzureDataLakeStorageGen2Model : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same literal on every read and is not derived from the entries GetModel
        /// produces, so adding or reordering catalog entries below leaves it unchanged.
        /// </summary>
        public string MainObjectTypeCode { get { return ""; } }
        /// <summary>
        /// Produces five entries in a fixed order: service, object, filesystem, path, resource set.
        /// All of them carry the same ExternalServiceType text and IsImported set to true. The
        /// target object types are shared in pairs: service and resource set both become
        /// UnstructuredDataSet, object and path both become XmlFile, and only filesystem becomes
        /// UnstructuredDataStore. A consumer that groups by ObjectTypeValue therefore gets three
        /// groups, not five.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Each AttributesMapping value is read from its property while this initializer runs,
            // so each CatalogModel receives its own new list rather than one shared with other
            // calls.
            var catalogModel = new List<CatalogModel>
            {
                new CatalogModel
                {
                    // ExternalTypeGuid and ExternalName together identify the external type, and
                    // both are distinct across the five entries here. Adding a type means adding
                    // an entry with a new pair plus a new attribute property, or pointing it at an
                    // existing property if its attributes are the same.
                    ExternalTypeGuid = "04c6252d-718f-d66a-0e25-af639f23af47",
                    ExternalName = "azure_datalake_gen2_service",
                    ExternalServiceType = "Azure Data Lake Storage Gen2",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen2Serviceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UnstructuredDataSet
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "75f8a5e1-094b-57c8-5fd6-fc7b65552e64",
                    ExternalName = "azure_datalake_gen2_object",
                    ExternalServiceType = "Azure Data Lake Storage Gen2",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen2Objectattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.XmlFile
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "920dccab-a15b-3d6b-87bc-d0018ea828b3",
                    ExternalName = "azure_datalake_gen2_filesystem",
                    ExternalServiceType = "Azure Data Lake Storage Gen2",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen2Filesystemattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UnstructuredDataStore
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b4b76e72-2f78-a8ea-c6af-e1e070b624b6",
                    ExternalName = "azure_datalake_gen2_path",
                    ExternalServiceType = "Azure Data Lake Storage Gen2",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen2Pathattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.XmlFile
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "60a9a69f-a21f-0f27-2d28-0d82d149d7fa",
                    ExternalName = "azure_datalake_gen2_resource_set",
                    ExternalServiceType = "Azure Data Lake Storage Gen2",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen2ResourceSetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UnstructuredDataSet
                },
            };
            // The list is created within this call, so the caller owns it and may add, remove or
            // reorder entries without affecting later calls.
            return catalogModel;
        }

        /// <summary>
        /// Holds twelve keys. Eight of them (description, displayName, name, owner, qualifiedName,
        /// replicatedFrom, replicatedTo, userDescription) recur in every non-empty list in this
        /// class. The other four (createTime, location, resourceGroupName, subscriptionId) appear
        /// only for the service type.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen2Serviceattributes
        {
            // Every entry uses AttributeOrigin BrivitroField. The external names must match the
            // source's attribute keys exactly, including case.
            get
            {
                // Apart from ExternalAttribute, every entry is built with identical values, so the
                // key string is the only thing that tells two mappings apart. A misspelled key
                // yields a mapping that matches nothing, rather than an error here.
                List<CatalogAttributesModel> listAttribute = new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "createTime", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "location", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "resourceGroupName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "subscriptionId", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                };
                // A new list is returned on each read. Two reads give equal contents but separate
                // objects, so edits to one do not show in the other.
                return listAttribute;
            }
        }

        /// <summary>
        /// Describes the object type, which takes part in GetModel like the others but carries no
        /// attribute mappings.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen2Objectattributes
        {
            get
            {
                // Returns an empty list rather than null. Consumers that iterate AttributesMapping
                // for the object entry see zero items and need no null check.
                List<CatalogAttributesModel> listAttribute = new List<CatalogAttributesModel>();
                return listAttribute;
            }
        }

        /// <summary>
        /// Holds ten keys for the filesystem type. Compared with the service list it drops
        /// createTime, location, resourceGroupName and subscriptionId, and adds modifiedTime and
        /// userProperties.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen2Filesystemattributes
        {
            get
            {
                // Built the same way as the service list: only ExternalAttribute varies, and every
                // other property has the same value in each entry.
                List<CatalogAttributesModel> listAttribute = new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "userProperties", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                };
                // Returned as a new list on each read, like the other attribute properties, so
                // GetModel hands out an independent copy every time.
                return listAttribute;
            }
        }

        /// <summary>
        /// The largest list, with seventeen keys for the path type. On top of the eight keys shared
        /// across types and modifiedTime and userProperties, it adds the path-level keys ACL,
        /// contentType, groups, isDelta, isFile, path and size.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen2Pathattributes
        {
            get
            {
                // The key "ACL" is all upper case while the other keys start lower case. Any
                // lookup that compares keys by exact string match has to use this spelling.
                List<CatalogAttributesModel> listAttribute = new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "ACL", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "contentType", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "groups", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "isDelta", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "isFile", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "path", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "size", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "userProperties", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                };
                // The returned list has seventeen entries. Adding or removing a key changes only
                // the path entry's mapping, because no other property returns this list.
                return listAttribute;
            }
        }

        /// <summary>
        /// Fourteen keys for the resource set type. Besides the shared keys and modifiedTime, it
        /// carries the collection-level keys aggregatedProperties, partitionCount, partitionTypes,
        /// schemaCount and totalSizeBytes, which no other list here includes.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen2ResourceSetattributes
        {
            get
            {
                // Like the other non-empty lists, its entries are kept in alphabetical order by
                // key. Nothing in this class depends on that order, since GetModel passes the list
                // through unchanged.
                List<CatalogAttributesModel> listAttribute = new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel { ExternalAttribute = "aggregatedProperties", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "modifiedTime", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "partitionCount", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "partitionTypes", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "schemaCount", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "totalSizeBytes", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                    new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField= "", AttributeOrigin= CatalogAttributeOriginEnum.BrivitroField},
                };
                // Returned as a new list on each read. The resource set entry in GetModel is the
                // only one that reads this property.
                return listAttribute;
            }
        }
    }
}
