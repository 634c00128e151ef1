/*
 * Supplies a fixed, hard-coded description of six Azure storage object kinds for automatic catalog
 * mapping, exposed through the ICatalogServiceModel contract. MainObjectTypeCode names the service
 * with a constant code. GetModel returns one CatalogModel per object kind, each pairing an
 * external GUID and name with a shared object type enum value and a list of attribute mappings.
 * Those attribute lists come from private static expression-bodied properties in the data region,
 * so every read builds new list and item instances. No state is kept between calls, and the two
 * members can be used in any order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models;

/// <summary>
/// Holds no fields, and both interface members return values built only from literals, so an
/// instance can be created freely and reused without setup.
/// </summary>
internal class AzureModel : ICatalogServiceModel
{
    #region properties
    /// <summary>
    /// Returns the same constant on every read. It is the only member that names the service as a
    /// whole; the names of the individual kinds live in the entries built by GetModel.
    /// </summary>
    public string MainObjectTypeCode => "azure_blob_service";
    #endregion

    #region methods
    /// <summary>
    /// Builds a new list of six entries on each call, in the order parent, account, child,
    /// container, directory, blob. Every entry sets ExternalServiceType to "azure" and IsImported
    /// to true; the entries differ only in GUID, external name, attribute list and ObjectTypeValue.
    /// The outer list and the nested attribute lists are created fresh each time. A caller that
    /// edits the result, for example by setting a BrivitroField, does not change what the next call
    /// returns.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        List<CatalogModel> columnConstraintModel =
#pragma warning disable CS0618 // Type or member is obsolete
        [
            new CatalogModel
            {
                // Each ExternalName is the lowercase form of its ObjectTypeValue member name, for
                // example adls_gen2_blob for ADLS_Gen2_Blob, and each entry has its own GUID
                // literal. Nothing here checks that the name, GUID, attribute list and enum value
                // agree. When adding or editing a kind, change all four together in one entry.
                ExternalTypeGuid = "9c53d686-32e6-4637-8406-53476f771fe4",
                ExternalName = "adls_gen2_parent",
                ExternalServiceType = "azure",
                IsImported = true,
                AttributesMapping = AdlsGen2ParentAttributes,
                ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Parent
            },
            new CatalogModel
            {
                ExternalTypeGuid = "70f95682-78e7-4371-a5c0-449547bb9626",
                ExternalName = "adls_gen2_account",
                ExternalServiceType = "azure",
                IsImported = true,
                AttributesMapping = AdlsGen2AccountAttributes,
                ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Account
            },
            new CatalogModel
            {
                ExternalTypeGuid = "92577de9-af4c-4dbd-831b-ccece1f01926",
                ExternalName = "adls_gen2_child",
                ExternalServiceType = "azure",
                IsImported = true,
                AttributesMapping = AdlsGen2ChildAttributes,
                ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Child
            },
            new CatalogModel
            {
                ExternalTypeGuid = "94496d30-d831-4ca6-86c1-67e91acfb5a8",
                ExternalName = "adls_gen2_container",
                ExternalServiceType = "azure",
                IsImported = true,
                AttributesMapping = AdlsGen2ContainerAttributes,
                ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Container
            },
            new CatalogModel
            {
                ExternalTypeGuid = "9b602849-3918-4035-8cab-b308ae1a0977",
                ExternalName = "adls_gen2_directory",
                ExternalServiceType = "azure",
                IsImported = true,
                AttributesMapping = AdlsGen2DirectoryAttributes,
                ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Directory
            },
                        new CatalogModel
            {
                ExternalTypeGuid = "db77465e-f4fb-46b4-ae82-338297a0c0e2",
                ExternalName = "adls_gen2_blob",
                ExternalServiceType = "azure",
                IsImported = true,
                AttributesMapping = AdlsGen2BlobAttributes,
                ObjectTypeValue = Shared.Enums.SharedObjectTypeEnum.ObjectType.ADLS_Gen2_Blob
            },
        ];
#pragma warning restore CS0618 // Type or member is obsolete

        // Returns the newly built list as is. It always holds exactly six entries and is never
        // null, and the code does not sort or filter it.
        return columnConstraintModel;
    }
    #endregion

    #region data
    /// <summary>
    /// The parent kind maps no attributes. The property returns a new empty list on each access, so
    /// the parent entry still has a non-null AttributesMapping with a count of zero.
    /// </summary>
    private static List<CatalogAttributesModel> AdlsGen2ParentAttributes
        => [];
    /// <summary>
    /// The account kind lists 22 attributes, as many as the blob kind. Its first fifteen, from
    /// resourceGroup to skuName, appear in no other list here except accessTier, which the
    /// directory and blob lists also carry. Its last seven, description through replicatedTo, end
    /// every non-empty list in this file in the same order.
    /// </summary>
    private static List<CatalogAttributesModel> AdlsGen2AccountAttributes
        => [
            new()
        {
            // Every entry in these lists has the same shape: the external attribute name,
            // BrivitroField set to an empty string, and ApiProperty as the origin.
            // CatalogAttributeOriginEnum needs no qualifier because of the using static directive
            // on CatalogAttributeOrigin at the top of the file.
            ExternalAttribute = "resourceGroup",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "status",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "location",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "subscription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "tags",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "performance",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "accessTier",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replication",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "accountKind",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "isSecureTransferRequired",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "isLargeFileSharesEnabled",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "isIdentityBasedAccessForFileSharesEnabled",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "isHierarchicalNamespaceEnabled",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "isNfsV3",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "skuName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
    ];
    /// <summary>
    /// The child kind also maps nothing. Like the parent kind, it yields a new empty list on each
    /// access rather than a shared instance.
    /// </summary>
    private static List<CatalogAttributesModel> AdlsGen2ChildAttributes
        => [];
    /// <summary>
    /// The container kind lists 13 attributes. Six are specific to it: url, eTag,
    /// authenticationMethod, additionalProperties, lastModifiedTime and publicAccess. They are
    /// followed by the seven trailing names it shares with the account, directory and blob lists.
    /// authenticationMethod and publicAccess occur in no other list here.
    /// </summary>
    private static List<CatalogAttributesModel> AdlsGen2ContainerAttributes
        => [
        new()
        {
            // The last entry of this list has no trailing comma, unlike the account list. Both
            // forms are valid in a C# collection expression, so new entries can be appended in
            // either style as long as a comma separates them from the previous one.
            ExternalAttribute = "url",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "eTag",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "authenticationMethod",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "additionalProperties",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "lastModifiedTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "publicAccess",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        }
    ];
    /// <summary>
    /// The directory kind lists 21 attributes. Its fourteen specific names are exactly the blob
    /// list's specific names without url, though in a different order. The seven shared names close
    /// the list.
    /// </summary>
    private static List<CatalogAttributesModel> AdlsGen2DirectoryAttributes
        => [
        new()
        {
            // Here the content headers contentType through cacheControl form one run right after
            // eTag, while the blob list splits them around the timestamp and size entries. When
            // editing the directory and blob lists together, compare them by name, not by
            // position.
            ExternalAttribute = "eTag",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentEncoding",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentDisposition",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "cacheControl",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "lastModifiedTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "creationTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentLength",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentMd5",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "accessTier",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "prefix",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "remainingRetentionDays",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "additionalProperties",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        }
    ];
    /// <summary>
    /// The blob kind lists 22 attributes: url, the directory's fourteen specific names, then the
    /// seven shared names. Like the other data properties it is expression-bodied, so GetModel
    /// receives a new instance each time it reads this property.
    /// </summary>
    private static List<CatalogAttributesModel> AdlsGen2BlobAttributes
        => [
        new()
        {
            // url is the one attribute the blob list shares with the container list but not with
            // the directory list. type, by contrast, appears in both the directory and blob lists
            // but not in the container list.
            ExternalAttribute = "url",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "eTag",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentType",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "additionalProperties",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "lastModifiedTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "creationTime",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentLength",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentMd5",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "accessTier",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "prefix",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "remainingRetentionDays",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentEncoding",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "contentDisposition",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "cacheControl",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOriginEnum.ApiProperty,
        }
    ];
    #endregion
}
