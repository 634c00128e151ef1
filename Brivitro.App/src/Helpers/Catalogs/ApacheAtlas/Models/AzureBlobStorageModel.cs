/*
 * Describes the Azure Blob Storage types known to an Apache Atlas catalog import. GetModel returns
 * five CatalogModel entries, for paths, containers, the service, resource sets and objects, and
 * each entry points to its own static attribute list. Every attribute entry pairs an external
 * attribute name with a BrivitroField, which may be empty, and tags it with Azure origin.
 * MainObjectTypeCode returns the same string as the service entry's ExternalName, so renaming one
 * without the other breaks that match. Each property read builds its list afresh, so every
 * GetModel call returns independent objects.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using CatalogModel = Brivitro.Import.Models.Catalogs.CatalogModel;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// Its public members are MainObjectTypeCode and GetModel; the five attribute properties are
/// private static and read only from GetModel.
/// </summary>
internal class AzureBlobStorageModel : ICatalogServiceModel
{
    /// <summary>
    /// Must stay equal to the ExternalName of the azure_blob_service entry built in GetModel.
    /// </summary>
    public string MainObjectTypeCode { get { return "azure_blob_service"; } }
    /// <summary>
    /// Each call allocates a new list of five models, and IsImported is set to true on all of them.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // Entry order is path, container, service, resource set, object. Each entry gets its own
        // object type, except that blob objects share ApacheAtlas_DataSet with the Active
        // Directory tenant model, and containers map to the generic Container type rather than an
        // ApacheAtlas-prefixed one.
        return new List<CatalogModel>
            {
                new()
                {
                    // Each ExternalTypeGuid is a fixed identifier for its external type, and all
                    // five differ; ExternalServiceType is the same Azure Blob Storage label
                    // throughout.
                    ExternalTypeGuid = "46a84d28-0951-3e1e-a256-f4c0c66d4156",
                    ExternalName = "azure_blob_path",
                    ExternalServiceType = "Azure Blob Storage",
                    IsImported = true,
                    AttributesMapping = AzureBlobPathAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ApacheAtlas_Azure_blob_path
                },

                new()
                {
                    ExternalTypeGuid = "87f6a09c-4fc8-bf86-8fe5-89ed375158eb",
                    ExternalName = "azure_blob_container",
                    ExternalServiceType = "Azure Blob Storage",
                    IsImported = true,
                    AttributesMapping = AzureBlobContainerAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Container
                },
                new()
                {
                    ExternalTypeGuid = "ecdc7765-606b-8e34-dd32-f691f9b335bf",
                    ExternalName = "azure_blob_service",
                    ExternalServiceType = "Azure Blob Storage",
                    IsImported = true,
                    AttributesMapping = AzureBlobServiceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ApacheAtlas_Azure_blob_service
                },
                new()
                {
                    ExternalTypeGuid = "75b5b058-dde1-5dc3-53a4-b3aad9bc1588",
                    ExternalName = "azure_blob_resource_set",
                    ExternalServiceType = "Azure Blob Storage",
                    IsImported = true,
                    AttributesMapping = AzureBlobResourceSetAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ApacheAtlas_Azure_blob_resourceset
                },
               new()
                {
                    ExternalTypeGuid = "8e320e45-0c25-d79a-de68-a0f2e9156b58",
                    ExternalName = "azure_blob_object"  ,
                    ExternalServiceType = "Azure Blob Storage",
                    IsImported = true,
                    AttributesMapping = AzureBlobObjectAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ApacheAtlas_DataSet
                }
            };
    }
    /// <summary>
    /// Path attributes: 22 entries, of which only description and displayName carry a BrivitroField
    /// (Description and Title); the rest, such as size, blobType and path, keep it empty.
    /// </summary>
    private static List<CatalogAttributesModel> AzureBlobPathAttributes
    {
        get
        {
            // Like every attribute getter here, this returns a new list per read, so GetModel gets
            // fresh CatalogAttributesModel instances on each call.
            return
        new List<CatalogAttributesModel>
        {
        new()
{ ExternalAttribute = "accessTier", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "accessTierInferred", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "blobType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "committedBlockCount", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "contentType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},

        new()
{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "isBlob", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "isDelta", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "metadata", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "path", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "serverEncrypted", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "softDeletedState", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
}
        };
        }
    }

    /// <summary>
    /// As with paths, only description and display name map to Description and Title. The container
    /// entry above lands as a container on import, apart from the service entry.
    /// </summary>
    private static List<CatalogAttributesModel> AzureBlobContainerAttributes
    {
        // Thirteen entries. Compared with paths, this list drops blob-specific fields such as size
        // and blobType and adds hasImmutabilityPolicy, hasLegalHold and publicAccessLevel, all
        // with an empty BrivitroField.
        get
        {
            // Entries are alphabetical by ExternalAttribute, so description and displayName, the
            // two with a BrivitroField, come first here.
            return
        new List<CatalogAttributesModel>
        {
        new()
{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "hasImmutabilityPolicy", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "hasLegalHold", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "metadata", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "publicAccessLevel", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
}
        };
        }
    }
    /// <summary>
    /// Service attributes: thirteen entries, and the only list in this class that sets three
    /// fields, adding location to Location beside Description and Title; account-level values such
    /// as subscriptionId and resourceGroupName keep an empty BrivitroField.
    /// </summary>
    private static List<CatalogAttributesModel> AzureBlobServiceAttributes
    {
        get
        {
            // Entries follow the external attribute names alphabetically, as in the other lists;
            // slotting new entries in by name keeps that pattern.
            return
        new List<CatalogAttributesModel>
        {
        new()
{ ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "deleteRetentionPolicy", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "location", BrivitroField = "Location", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "resourceGroupName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "subscriptionId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
}
        };
        }
    }
    /// <summary>
    /// Resource set attributes: fourteen entries, including aggregate values such as
    /// partitionCount, schemaCount and totalSizeBytes; only description and displayName map, to
    /// Description and Title.
    /// </summary>
    private static List<CatalogAttributesModel> AzureBlobResourceSetAttributes
    {
        get
        {
            // Shares name, owner, qualifiedName, replicatedFrom, replicatedTo and userDescription
            // with every other non-empty list in this class, each with an empty BrivitroField.
            return
        new List<CatalogAttributesModel>
        {
        new()
{ ExternalAttribute = "aggregatedProperties", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},

        new()
{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "partitionCount", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "partitionTypes", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "schemaCount", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "totalSizeBytes", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
}
        };
        }
    }

    /// <summary>
    /// Returns a new empty list on every read, so the azure_blob_object entry, imported as
    /// ApacheAtlas_DataSet, carries no attribute mappings.
    /// </summary>
    private static List<CatalogAttributesModel> AzureBlobObjectAttributes
    {
        get
        {
            // Because the list is new each time, adding entries to the returned instance does not
            // alter what later reads of this property see.
            return new List<CatalogAttributesModel>();
        }
    }
}
