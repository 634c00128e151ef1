/*
 * Supplies a fixed catalog description for one external type: GetModel returns a list holding a
 * single CatalogModel, whose attribute mapping comes from the static ArcsqlInstanceattributes
 * property. Nothing is read from input and no state is kept between calls. Both the outer list and
 * the attribute list are built anew on every call, so a caller may change what it receives without
 * affecting later calls. Callers use only the two ICatalogServiceModel members, MainObjectTypeCode
 * and GetModel, and neither depends on the other being called first.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
/// <summary>
/// The class has no fields and no constructor, so every instance behaves the same and GetModel can
/// be called at any time, any number of times.
/// </summary>
internal class SqlServerOnAzureArcEnabledServersModel : ICatalogServiceModel
{
    /// <summary>
    /// Expression-bodied getter that returns string.Empty on every read; nothing in this class ever
    /// changes it.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    /// <summary>
    /// Builds and returns a one-element list whose single entry ties the external name, service
    /// type and GUID string to the Instance object type and to the attribute list defined below.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // A new List and a new CatalogModel are created per call, so two calls never return the
        // same objects and a change made to one result is not seen in the next.
        return new List<CatalogModel>
        {
            new CatalogModel
            {
                // These string literals are the only identifying data in the entry; editing any of
                // them changes what the returned CatalogModel carries, while the attribute list
                // stays the same.
                ExternalTypeGuid = "b927ca6c-6583-c001-8d98-ab1ef0aaac44",
                ExternalName = "arcsql_instance",
                ExternalServiceType = "SQL Server on Azure Arc enabled servers",
                IsImported = true,
                AttributesMapping = ArcsqlInstanceattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Instance
            }
        };
    }

    /// <summary>
    /// Because this is an expression-bodied property built with new(), each read constructs a fresh
    /// list of 22 CatalogAttributesModel objects, so GetModel never hands out a shared list. The
    /// entries are in alphabetical order of ExternalAttribute and no name repeats; an attribute
    /// added out of order or a second time would break that pattern.
    /// </summary>
    private static List<CatalogAttributesModel> ArcsqlInstanceattributes => new()
                {
            new CatalogAttributesModel
            {
                // Every entry leaves BrivitroField empty and uses the Default origin, so each of
                // these attributes is listed for import with no target field chosen yet.
                ExternalAttribute = "collation",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "currentVersion",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "edition",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "endpoint",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "instanceName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "licenseType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "location",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "patchLevel",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "port",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "resourceGroupName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "status",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "subscriptionId",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "version",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.Default
            }
        };
}
