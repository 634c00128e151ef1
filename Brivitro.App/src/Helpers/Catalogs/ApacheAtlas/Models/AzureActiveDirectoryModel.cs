/*
 * Describes how an Azure Active Directory tenant type from an Apache Atlas catalog is imported.
 * GetModel returns a single CatalogModel whose AttributesMapping is read from the static tenant
 * attribute list. That model is marked as imported and lands as the ApacheAtlas_DataSet object
 * type.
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

internal class AzureActiveDirectoryModel : ICatalogServiceModel
{
    /// <summary>
    /// Returns string.Empty rather than the tenant's ExternalName, unlike the blob storage model,
    /// whose code equals the ExternalName of one of its own entries.
    /// </summary>
    public string MainObjectTypeCode { get { return string.Empty; } }
    public List<CatalogModel> GetModel()
    {
        return new List<CatalogModel>
            {
                new()
                {
                    ExternalTypeGuid = "6a99405b-1e00-96ee-84f8-69bf6c67e5db",
                    ExternalName = "azure_active_directory_tenant",
                    ExternalServiceType = "Azure Active Directory",
                    IsImported = true,
                    AttributesMapping = AzureActiveDirectoryTenantattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ApacheAtlas_DataSet
                }
            };
    }

    /// <summary>
    /// Lists nine tenant attributes, each with Azure origin and an empty BrivitroField, whereas the
    /// blob models set Description and Title for description and displayName.
    /// </summary>
    private static List<CatalogAttributesModel> AzureActiveDirectoryTenantattributes
    {
        get
        {
            // The getter builds a new list on every access, so a caller that edits the returned
            // mapping does not change what the next GetModel call receives.
            return
        new List<CatalogAttributesModel>
        {
        new()
{ ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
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
{ ExternalAttribute = "tenantId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
},
        new()
{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Azure
}
        };
        }
    }
}
