/*
 * Supplies a fixed catalog description of Azure Table Storage as three CatalogModel entries
 * (property, table and service), each with its own list of attribute mappings. GetModel builds a
 * new list on every call, and the three attribute lists are expression-bodied properties, so every
 * read creates new objects and no state is shared between calls or entries. The entries are linked
 * only by GUID strings: the property entry names the table entry as its parent, while the table
 * and service entries set no parent. All three entries are flagged IsImported, share the same
 * ExternalServiceType text and use ObjectType.Table.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// Implements ICatalogServiceModel with constants only: no fields and no constructor logic, so a
/// new instance behaves exactly like any other.
/// </summary>
internal class AzureTableStorageModel : ICatalogServiceModel
{
    /// <summary>
    /// Returns the same text as the ExternalName of the third entry built in GetModel; if one of
    /// the two is renamed, the other must change with it or they no longer match.
    /// </summary>
    public string MainObjectTypeCode => "azure_table_service";

    /// <summary>
    /// Builds the whole model from literals on each call, so a caller can change the returned list
    /// or its entries without affecting what later calls return.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // The entries come out child first: the property entry appears before the table entry
        // whose GUID it gives as its parent, and the service entry comes last.
        return new List<CatalogModel>()
        {
            new CatalogModel()
            {
                // The ParentExternalTypeGuid a few lines below repeats the table entry's
                // ExternalTypeGuid exactly. Changing either GUID means changing both, or the
                // property entry's parent link points at nothing in this list. No entry uses the
                // service entry's GUID as its parent.
                ExternalTypeGuid = "af9c3f05-8029-ec5a-88ea-75c161092332",
                ExternalName = "azure_table_property",
                ExternalServiceType = "Azure Table Storage",
                IsImported = true,
                AttributesMapping = AzureTablePropertyattributes,
                ParentExternalTypeGuid = "05cdfde4-434d-8535-001a-4db2f74dff50",
                ObjectTypeValue = ObjectType.Table
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "05cdfde4-434d-8535-001a-4db2f74dff50",
                ExternalName = "azure_table",
                ExternalServiceType = "Azure Table Storage",
                IsImported = true,
                AttributesMapping = AzureTableattributes,
                ObjectTypeValue = ObjectType.Table
            },
            new CatalogModel()
            {
                ExternalTypeGuid = "60760930-6867-3ca0-d532-656b22a85b68",
                ExternalName = "azure_table_service",
                ExternalServiceType = "Azure Table Storage",
                IsImported = true,
                AttributesMapping = AzureTableServiceattributes,
                ObjectTypeValue = ObjectType.Table
            },
        };
    }

    /// <summary>
    /// Expression-bodied, so each read builds a new list of eight new mapping objects. The property
    /// entry therefore never shares instances with any other entry or with an earlier GetModel
    /// call.
    /// </summary>
    private static List<CatalogAttributesModel> AzureTablePropertyattributes => new List<CatalogAttributesModel>()
    {
        new CatalogAttributesModel()
        {
            // Every attribute in these lists has System origin and the same BrivitroField value.
            // Only the external name varies from entry to entry.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
    };

    /// <summary>
    /// Has the same eight external names in the same order as the property list. It is a separate
    /// list, so editing one does not change the other, and any change meant for both must be made
    /// twice.
    /// </summary>
    private static List<CatalogAttributesModel> AzureTableattributes => new List<CatalogAttributesModel>()
    {
        new CatalogAttributesModel()
        {
            // In all three lists, entries are ordered alphabetically by ExternalAttribute. For
            // example, displayName comes before name, and qualifiedName comes before
            // replicatedFrom.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
    };

    /// <summary>
    /// Holds twelve mappings: the eight names shared with the table and property lists, plus
    /// createTime, location, resourceGroupName and subscriptionId. Like the other lists, it is
    /// rebuilt on every read.
    /// </summary>
    private static List<CatalogAttributesModel> AzureTableServiceattributes => new List<CatalogAttributesModel>()
    {
        new CatalogAttributesModel()
        {
            // createTime comes first alphabetically. The four names found only in this list are
            // placed within the alphabetical order rather than added at the end, so new names
            // should be placed the same way.
            ExternalAttribute = "createTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "location",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "resourceGroupName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "subscriptionId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
        new CatalogAttributesModel()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.System,
        },
    };
}
