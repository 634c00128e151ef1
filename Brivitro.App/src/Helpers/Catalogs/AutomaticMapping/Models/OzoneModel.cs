/*
 * Describes, as fixed data, how an Ozone object-storage source maps into the catalog: five
 * external object types, each with a GUID, a name, an import flag, an object-type category and a
 * list of external attributes. GetModel assembles the five CatalogModel entries and takes each
 * one's AttributesMapping from a private static property. Those properties are expression-bodied,
 * so every read builds a brand-new list of brand-new attribute objects, and no list is shared
 * between entries or between calls. Nothing here reads input or keeps state, so the members can be
 * called in any order and any number of times with the same result.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Has no access modifier, so as a top-level class it is internal to its assembly. Its public
    /// surface is MainObjectTypeCode and GetModel; the attribute lists stay private and are reached
    /// only through the returned models.
    /// </summary>
    class OzoneModel : Interfaces.ICatalogServiceModel
    {
        /// <summary>
        /// The code "ozone_bucket" is the same text as the ExternalName of the third entry in
        /// GetModel, the one mapped to ObjectStorageTable. Nothing here links the two besides the
        /// matching string, so renaming either means updating the other by hand.
        /// </summary>
        public string MainObjectTypeCode => "ozone_bucket";

        /// <summary>
        /// Builds a new list of five entries on each call, all with ExternalServiceType "ozone" and
        /// IsImported true. The attribute properties rebuild their lists on every read, so a caller
        /// can add to or edit the returned models without changing what the next call returns.
        /// Entry order is volume, child, bucket, parent, key.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The trailing comma after the last initializer is allowed by C# and adds no sixth
            // element.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The five GUID literals are all distinct, so no two entries share an
                    // ExternalTypeGuid. ObjectTypeValue assigns each name a storage category:
                    // volume to ObjectStorage, child to ObjectStorageFile, bucket to
                    // ObjectStorageTable, parent to ObjectStorageFolder and key to
                    // ObjectStorageMapFile.
                    ExternalTypeGuid = "1357b56f-c14b-476f-b67a-4f9e94b48458",
                    ExternalName = "ozone_volume",
                    ExternalServiceType = "ozone",
                    IsImported = true,
                    AttributesMapping = OzoneVolumeAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectStorage
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3bc685e7-1d61-465b-8ff4-ba21018c8b1e",
                    ExternalName = "ozone_child",
                    ExternalServiceType = "ozone",
                    IsImported = true,
                    AttributesMapping = OzoneChildAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectStorageFile
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "484995ec-0b7d-4eaa-bb02-91efa32e866f",
                    ExternalName = "ozone_bucket",
                    ExternalServiceType = "ozone",
                    IsImported = true,
                    AttributesMapping = OzoneBucketAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectStorageTable
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9c0f196b-669e-456c-9d86-0799bd54c892",
                    ExternalName = "ozone_parent",
                    ExternalServiceType = "ozone",
                    IsImported = true,
                    AttributesMapping = OzoneParentAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectStorageFolder
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9009b45f-c472-4877-9f09-0443d5d02231",
                    ExternalName = "ozone_key",
                    ExternalServiceType = "ozone",
                    IsImported = true,
                    AttributesMapping = OzoneKeyAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectStorageMapFile
                },
            };
        }

        /// <summary>
        /// Holds ten attributes for the volume type. The first two, admin and quota, are specific
        /// to volumes. They are followed by eight names that the bucket and key lists repeat in the
        /// same order, creationTime through replicatedTo. As an arrow-bodied property, it allocates
        /// a fresh list of fresh objects at every access.
        /// </summary>
        private static List<CatalogAttributesModel> OzoneVolumeAttributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // An empty BrivitroField combined with AttributeOrigin None means the attribute
                    // is listed for import but not yet bound to any field. Every entry in this
                    // class follows that pattern.
                    ExternalAttribute = "admin",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "quota",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "creationTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                }
            };

        /// <summary>
        /// The child type is imported with no attributes. The list is empty rather than null, so
        /// AttributesMapping for this entry holds zero items instead of a null reference.
        /// </summary>
        private static List<CatalogAttributesModel> OzoneChildAttributes => new List<CatalogAttributesModel>();

        /// <summary>
        /// Holds eleven attributes for the bucket type, the entry that MainObjectTypeCode names. It
        /// has three bucket-specific attributes followed by the eight shared ones.
        /// </summary>
        private static List<CatalogAttributesModel> OzoneBucketAttributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // storageType, versioningEnabled and encryptionKeyName appear only in this
                    // list. From creationTime on, the entries match the volume and key lists name
                    // for name, but each is a separate object built inside this property.
                    ExternalAttribute = "storageType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "versioningEnabled",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "encryptionKeyName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "creationTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                }
            };

        /// <summary>
        /// Like the child type, the parent type maps no attributes and yields a new, empty list on
        /// every read.
        /// </summary>
        private static List<CatalogAttributesModel> OzoneParentAttributes => new List<CatalogAttributesModel>();

        /// <summary>
        /// Holds twelve attributes for the key type, the longest of the lists. It has four
        /// key-specific names followed by the eight shared ones.
        /// </summary>
        private static List<CatalogAttributesModel> OzoneKeyAttributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // dataSize, replicationType, replicationFactor and keyLocations exist only for
                    // keys. Any change to BrivitroField or AttributeOrigin in this list affects
                    // the key type alone, because each list holds its own copies of the shared
                    // names; editing creationTime here leaves the volume and bucket copies
                    // unchanged.
                    ExternalAttribute = "dataSize",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicationType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicationFactor",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "keyLocations",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "creationTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.None,
                }
            };
    }
}
