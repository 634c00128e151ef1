/*
 * Builds a fixed, in-code description of how AWS storage types are brought into the catalog, and
 * exposes it through the ICatalogServiceModel members. GetModel assembles nine CatalogModel
 * entries, and each entry takes its attribute list from one of the private static properties
 * further down. Those properties are expression-bodied, so every read builds a new list, and no
 * state is shared between calls or between callers. MainObjectTypeCode is a separate constant that
 * names one of the nine entries by its ExternalName. Nothing here reads input or configuration, so
 * the results depend only on the literals in this class.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models;

/// <summary>
/// Supplies the AWS catalog model: the code of the main object type, and the nine external types
/// with the metadata attributes brought over for each. In every attribute list, each entry has
/// Metadata as its origin and leaves BrivitroField empty.
/// </summary>
internal class AwsModel : ICatalogServiceModel
{
    /// <summary>
    /// Expression-bodied property that returns a literal, so every read yields the same string. It
    /// matches the ExternalName of the seventh entry that GetModel builds, the one whose
    /// AttributesMapping comes from the empty AwsS3V2ContainerAttributes list. If either side is
    /// renamed without the other, this code no longer names any entry in the list that GetModel
    /// returns.
    /// </summary>
    public string MainObjectTypeCode => "aws_s3_v2_container";

    /// <summary>
    /// Returns a new list on every call, because the collection initializer runs again each time.
    /// Each AttributesMapping assignment also reads an expression-bodied property that builds its
    /// own list. A caller can therefore add, remove or edit entries and their attribute lists
    /// without affecting the result of later calls. Every entry sets ExternalServiceType to "aws"
    /// and IsImported to true. Entries differ only in the GUID, the ExternalName, the attribute
    /// list and the ObjectTypeValue.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // The nine entries appear in a set order, and that is the order callers receive.
        // ObjectTypeValue is MicrostrategyReport for seven of them; aws_s3_pseudo_dir is the only
        // Folder and aws_s3_v2_base the only Table. For example, a caller that filters this result
        // for the Folder type finds exactly one entry, aws_s3_pseudo_dir, with its 14 attributes.
        // A caller that filters for MicrostrategyReport finds seven entries, two of which,
        // container and contained, carry empty attribute lists.
        var modelList = new List<CatalogModel>
        {
            new()
            {
                // Each entry carries its own fixed ExternalTypeGuid string, and the nine strings
                // in this list are all different. Within this list, the GUID alone therefore tells
                // entries apart, just as ExternalName does. These are literal strings rather than
                // values generated at run time, so they stay the same across calls and across
                // runs. Copying an entry to add a new type means giving it a new GUID, or two
                // entries would share one.
                ExternalTypeGuid = "3f071634-3c23-4d78-915d-24a487465999",
                ExternalName = "aws_s3_v2_object",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3V2ObjectAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "238c7ee0-4679-4915-811d-4690dce377d6",
                ExternalName = "aws_s3_object",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3ObjectAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "04451831-50bd-4f72-888d-da469cfc8dc1",
                ExternalName = "aws_s3_bucket",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3BucketAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "d4ad6bf0-9c72-49cf-9876-2f4bf4a7fc25",
                ExternalName = "aws_s3_v2_bucket",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3V2BucketAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "2498b288-3ba2-4c07-b968-a23cecb2ee70",
                ExternalName = "aws_s3_pseudo_dir",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3PseudoDirAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Folder
            },
            new()
            {
                ExternalTypeGuid = "e1489d16-0087-4d3f-93aa-1d75d6553af7",
                ExternalName = "aws_s3_v2_directory",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3V2DirectoryAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "c91643f9-9dbc-40b7-881f-7f99ea312a2d",
                ExternalName = "aws_s3_v2_container",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3V2ContainerAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "10fc07b3-27e5-4441-ad52-474886950be6",
                ExternalName = "aws_s3_v2_contained",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3V2ContainedAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.MicrostrategyReport
            },
            new()
            {
                ExternalTypeGuid = "b55f53f4-bcc6-410b-9e46-5ff6d7719ab8",
                ExternalName = "aws_s3_v2_base",
                ExternalServiceType = "aws",
                IsImported = true,
                AttributesMapping = AwsS3V2BaseAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
            }
        };
        
        // The list is returned as built, with no sorting, filtering or removal of duplicates. Its
        // count is therefore always nine, and its order matches the initializer above.
        return modelList;
    }

    /// <summary>
    /// Attribute list for aws_s3_v2_object, with 19 names. Like every list below, it is an
    /// expression-bodied property, so each read allocates a new list of new CatalogAttributesModel
    /// objects; reading it twice gives two independent lists with equal content. Its names include
    /// all 13 of AwsS3V2BaseAttributes. It adds lastModifiedTime, bucketName, size, storageClass,
    /// compressionType and dataType in front of them, giving 13 + 6 = 19.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3V2ObjectAttributes => new()
    {
        new() { ExternalAttribute = "lastModifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "bucketName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "storageClass", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "compressionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
    
    
    /// <summary>
    /// Attribute list for aws_s3_object, with 16 names. It shares many names with the v2 object
    /// list but not all of them. Where that list has lastModifiedTime, this one has createTime and
    /// lastModified. It has no bucketName, region, ownerName or encryption. Each ExternalAttribute
    /// string is carried exactly as written, so the spelling and case of each name are what
    /// GetModel hands out.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3ObjectAttributes => new()
    {
        new() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "compressionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "lastModified", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "storageClass", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
    
    /// <summary>
    /// Attribute list for aws_s3_bucket, with 19 names. It includes the seven names found in every
    /// non-empty list in this class: description, owner, displayName, userDescription,
    /// qualifiedName, replicatedFrom and replicatedTo. On top of these it carries bucket-level
    /// names such as s3AccessPolicies, lifeCycleRules, cloudWatchMetrics, permissions, isEncrypted
    /// and encryptionType. Unlike the v2 bucket list, it has no ownerName, eTag, encryption or
    /// accountId.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3BucketAttributes => new()
    {
        new() { ExternalAttribute = "partner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "domain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "s3AccessPolicies", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "isEncrypted", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "encryptionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "lifeCycleRules", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "cloudWatchMetrics", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "createtime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "permissions", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
    
    /// <summary>
    /// Attribute list for aws_s3_v2_bucket, with 21 names. It holds all 13 names of
    /// AwsS3V2BaseAttributes plus eight more: creationTime, permissions, partner, domain,
    /// s3AccessPolicies, lifeCycleRules, cloudWatchMetrics and accountId. That gives 13 + 8 = 21.
    /// Of all the lists in this class, only this one contains accountId.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3V2BucketAttributes => new()
    {
        new() { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "permissions", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "partner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "domain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "s3AccessPolicies", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "lifeCycleRules", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "cloudWatchMetrics", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "accountId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
    
    /// <summary>
    /// Attribute list for aws_s3_pseudo_dir, the only entry mapped to the Folder object type, with
    /// 14 names. It starts with objectPrefix, subdomain, subject and currentStorageLocation. Next
    /// come dataType, awsTags and createTime, followed by the seven names shared by every non-empty
    /// list. That gives 4 + 3 + 7 = 14.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3PseudoDirAttributes => new()
    {
        new() { ExternalAttribute = "objectPrefix", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "subdomain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "subject", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "currentStorageLocation", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
    
    /// <summary>
    /// Attribute list for aws_s3_v2_directory, the longest here at 23 names. It contains every one
    /// of the 19 names of AwsS3V2ObjectAttributes, in a different order. It adds objectPrefix,
    /// subdomain, subject and storageLocation, giving 19 + 4 = 23. Its storage location name is
    /// storageLocation, where the pseudo-directory list uses currentStorageLocation. The order of
    /// names follows the initializer.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3V2DirectoryAttributes => new()
    {
        new() { ExternalAttribute = "objectPrefix", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "subdomain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "subject", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "storageLocation", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "lastModifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "bucketName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "storageClass", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "compressionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
    
    /// <summary>
    /// Empty attribute list for aws_s3_v2_container, the entry named by MainObjectTypeCode. It is
    /// still a new, non-null list on each read. Callers that iterate over this entry's
    /// AttributesMapping therefore see a count of zero rather than a null reference.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3V2ContainerAttributes => new()
    {
    };

    /// <summary>
    /// Empty attribute list for aws_s3_v2_contained. Like the container list, it is a new empty
    /// list on each read and is never null. These two are the only entries whose attribute lists
    /// have no items.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3V2ContainedAttributes => new()
    {
    };
    
    /// <summary>
    /// Attribute list for aws_s3_v2_base, the only entry mapped to the Table object type, with 13
    /// names. All 13 also appear in the v2 object, v2 bucket and v2 directory lists: region,
    /// ownerName, ownerId, eTag, encryption and awsTags, plus the seven names found in every
    /// non-empty list. Editing a name here does not change those other lists, because each list is
    /// written out in full rather than built from this one.
    /// </summary>
    private static List<CatalogAttributesModel> AwsS3V2BaseAttributes => new()
    {
        new() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Metadata }
    };
}
