/*
 * Describes how Azure Data Lake Storage Gen1 entity types from Apache Atlas map into the catalog
 * import. GetModel returns four CatalogModel entries: path, object, account and resource set. Each
 * entry carries an external type GUID, a type name, a service label, an imported flag, an
 * attribute list and a target object type. The attribute lists come from private static
 * expression-bodied properties. Each read of those properties builds a fresh list, so two GetModel
 * results share no list or attribute objects. The class holds no fields, so calls need no
 * particular order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// With no access modifier this top-level class is internal, so only its own assembly can reach
    /// it directly. Other code sees it through ICatalogServiceModel, whose two members are
    /// implemented here.
    /// </summary>
    class AzureDataLakeStorageGen1Model: ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same empty string on every read; the getter has no backing field and nothing
        /// here changes it.
        /// </summary>
        public string MainObjectTypeCode
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Builds the list in a fixed order: path, object, account, resource set. A caller that
        /// indexes the result sees the path type at position 0 and the resource set at position 3.
        /// Every call allocates a new outer list and new CatalogModel objects. It also reads each
        /// attribute property once, which allocates new attribute lists. A caller may change the
        /// returned data without affecting later calls.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // All four entries share the same ExternalServiceType text and set IsImported to true.
            // They differ only in GUID, ExternalName, attribute list and ObjectTypeValue. A new
            // Gen1 type would need the same service label to be grouped with these.
            return new List<CatalogModel>
            {
                new CatalogModel()
                {
                    // ExternalTypeGuid and ExternalName are fixed literals that pair each Atlas
                    // type with its attribute property. Path and object map to
                    // ObjectType.ReportFile, while account and resource set map to
                    // ObjectType.Database. Changing a GUID or name here changes which incoming
                    // type this entry describes. Changing ObjectTypeValue changes what kind of
                    // object the import creates for it.
                    ExternalTypeGuid = "2017aea5-d6dd-20b9-88fe-21ae44db995c",
                    ExternalName = "azure_datalake_gen1_path",
                    ExternalServiceType = "Azure Data Lake Storage Gen1",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen1Pathattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ReportFile
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "ba3bd827-8b95-c350-8470-1a2f83f573b6",
                    ExternalName = "azure_datalake_gen1_object",
                    ExternalServiceType = "Azure Data Lake Storage Gen1",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen1Objectattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ReportFile
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "a44b2873-42a6-4815-248b-0bf6c949d77f",
                    ExternalName = "azure_datalake_gen1_account",
                    ExternalServiceType = "Azure Data Lake Storage Gen1",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen1Accountattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "6d58e870-078b-6acd-8893-1e2022fcd506",
                    ExternalName = "azure_datalake_gen1_resource_set",
                    ExternalServiceType = "Azure Data Lake Storage Gen1",
                    IsImported = true,
                    AttributesMapping = AzureDatalakeGen1ResourceSetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                }
            };
        }
        /// <summary>
        /// Holds 13 attribute names for the path type. Four of them appear in no other list here:
        /// isDelta, isFile, path and size. The expression body (=&gt;) reruns the initializer on
        /// every access, so GetModel gets a new list and new CatalogAttributesModel objects each
        /// time.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen1Pathattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // Every attribute here has an empty BrivitroField, so no documentation field is
                // preset for it. Every attribute also has the Atlas origin. Several names, such as
                // description, displayName, name, owner, qualifiedName, replicatedFrom,
                // replicatedTo and userDescription, repeat across the path, account and
                // resource-set lists.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isDelta",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isFile",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "path",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "size",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };
        /// <summary>
        /// The object type is imported with no attribute mappings. Each read yields a new, empty,
        /// non-null list, so code that loops over AttributesMapping for this entry runs zero times
        /// and needs no null check.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen1Objectattributes => new List<CatalogAttributesModel>
        {
        };
        /// <summary>
        /// Holds 12 attribute names for the account type, in alphabetical order like the path list.
        /// Four are unique to accounts: createTime, location, resourceGroupName and subscriptionId.
        /// Unlike path and resource set, this list has no modifiedTime entry.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen1Accountattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // createTime appears only in the account list. The path and resource-set lists
                // carry modifiedTime instead, so a time value is matched under a different name
                // depending on the type.
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "location",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "resourceGroupName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "subscriptionId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };
        /// <summary>
        /// Holds 14 attribute names for the resource-set type. Five are unique to it:
        /// aggregatedProperties, partitionCount, partitionTypes, schemaCount and totalSizeBytes.
        /// Size is named totalSizeBytes here but size in the path list, so a shared mapping target
        /// would have to be set on both names separately. Like the other properties, each read
        /// builds a new list.
        /// </summary>
        private static List<CatalogAttributesModel> AzureDatalakeGen1ResourceSetattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel()
            {
                // As in the other lists, each entry leaves BrivitroField empty and has the Atlas
                // origin. To add an attribute, insert it at its alphabetical position so the order
                // stays the same.
                ExternalAttribute = "aggregatedProperties",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "modifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "partitionCount",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "partitionTypes",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "schemaCount",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "totalSizeBytes",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Atlas
            }
        };
    }
}
