/*
 * Declares, as fixed data, six external catalog types whose ExternalServiceType is "gcp", and
 * lists the external attribute names that belong to each type. GetModel is the only method with
 * logic. It builds a list of six CatalogModel entries and fills each AttributesMapping by reading
 * one of the private static attribute properties further down. Those properties hold no state
 * between calls, so repeated calls to GetModel, or calls from different callers, get independent
 * results. The parent and child types carry empty attribute lists. Only the base type uses an
 * object type other than Custom.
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
    /// Implements ICatalogServiceModel without fields or constructor logic. Two instances therefore
    /// always produce the same MainObjectTypeCode and equal GetModel results, and an instance only
    /// gives access to those two members.
    /// </summary>
    internal class GcpModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns string.Empty on every read. None of the six ExternalName values built in
        /// GetModel is returned here.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Builds the entries in a fixed order: object, bucket, parent, virtual directory, child,
        /// base. Every call allocates new CatalogModel instances, so a caller that edits an entry
        /// or its AttributesMapping does not change what a later call returns. Each entry sets
        /// exactly six properties. Any other property of CatalogModel keeps whatever default that
        /// type gives it.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The collection initializer adds the entries in the written order. All six share
            // ExternalServiceType "gcp" and IsImported true. Their ExternalTypeGuid values are all
            // distinct from one another, and so are their ExternalName values, so each entry can
            // be told apart by either one.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The GUID and name are stored as plain string literals. This class neither
                    // parses nor checks them, so GetModel passes any text placed here through
                    // unchanged to whatever reads the CatalogModel.
                    ExternalTypeGuid = "d15a8c49-9e55-7dc4-9ac6-d747b1e57fb2",
                    ExternalName = "gcp_storage_object",
                    ExternalServiceType = "gcp",
                    IsImported = true,
                    AttributesMapping = GcpStorageObjectattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Custom
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "4c6b7997-97d7-c1ca-28ad-e4cdf98932d5",
                    ExternalName = "gcp_storage_bucket",
                    ExternalServiceType = "gcp",
                    IsImported = true,
                    AttributesMapping = GcpStorageBucketattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Custom
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e996742b-de77-032b-49c8-33815a7b173e",
                    ExternalName = "gcp_storage_parent",
                    ExternalServiceType = "gcp",
                    IsImported = true,
                    AttributesMapping = GcpStorageParentattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Custom
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "b24fcd03-6a3b-ba4a-8ab4-83b4ed33b36f",
                    ExternalName = "gcp_storage_virtual_directory",
                    ExternalServiceType = "gcp",
                    IsImported = true,
                    AttributesMapping = GcpStorageVirtualDirectoryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Custom
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7e425d12-c699-70fc-3984-4801ea6590dd",
                    ExternalName = "gcp_storage_child",
                    ExternalServiceType = "gcp",
                    IsImported = true,
                    AttributesMapping = GcpStorageChildattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Custom,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e5478a2d-1ed0-8d78-d6b3-0f4d4bf14f0b",
                    ExternalName = "gcp_storage_base",
                    ExternalServiceType = "gcp",
                    IsImported = true,
                    AttributesMapping = GcpStorageBaseattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ObjectStorageObject
                },
            };
        }

        /// <summary>
        /// These attribute properties are expression-bodied, so each read returns a new list.
        /// Sharing them between entries or calls never shares mutable state. Every attribute in
        /// this file has an empty BrivitroField and origin None, so none is mapped to a field.
        /// </summary>
        private static List<CatalogAttributesModel> GcpStorageObjectattributes => new List<CatalogAttributesModel>
        {
        new CatalogAttributesModel
            {
                // The object list holds 17 names in alphabetical order, each appearing once. It
                // contains all 13 names of the base list, plus holds, retentionExpirationDate,
                // size and type. Those four extra names also appear in the virtual directory list
                // but not in the bucket list.
                ExternalAttribute = "creationTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryption",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "holds",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastModifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "publicAccess",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "retentionExpirationDate",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "size",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
        };

        /// <summary>
        /// Supplies the bucket entry's mapping. It holds 20 names: the 13 shared with the base
        /// list, plus accessControl, labels, lifecycleRules, location, locationType, requesterPays
        /// and retentionPolicy. None of these seven appears in any other list here. The bucket list
        /// also lacks holds, retentionExpirationDate, size and type, which the object and virtual
        /// directory lists have.
        /// </summary>
        private static List<CatalogAttributesModel> GcpStorageBucketattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The alphabetical order used in every list here continues. For example, labels
                // sits before lastModifiedTime, and lifecycleRules sits before location. Each name
                // appears once within this list.
                ExternalAttribute = "accessControl",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "creationTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryption",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "labels",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastModifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lifecycleRules",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "location",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "locationType",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "publicAccess",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "requesterPays",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "retentionPolicy",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
        };

        /// <summary>
        /// The empty initializer still creates a new list rather than returning null. The parent
        /// entry built in GetModel therefore has an AttributesMapping with Count 0, and a loop over
        /// it simply runs zero times.
        /// </summary>
        private static List<CatalogAttributesModel> GcpStorageParentattributes => new List<CatalogAttributesModel>
        {
        };

        /// <summary>
        /// Supplies the virtual directory entry's mapping. It holds 18 names: the same 17 as the
        /// object list, plus objectPrefix, which appears in no other list in this class. As a
        /// result, the object and virtual directory entries differ in attributes by that one name
        /// only.
        /// </summary>
        private static List<CatalogAttributesModel> GcpStorageVirtualDirectoryattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // The order stays alphabetical here too. For example, objectPrefix is placed
                // between name and owner. Each name appears once within this list.
                ExternalAttribute = "creationTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryption",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "holds",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastModifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "objectPrefix",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "publicAccess",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "retentionExpirationDate",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "size",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
        };

        /// <summary>
        /// The child list is empty, like the parent list. In GetModel the parent and child entries
        /// both use ObjectType.Custom and an empty mapping, so they differ only in ExternalTypeGuid
        /// and ExternalName.
        /// </summary>
        private static List<CatalogAttributesModel> GcpStorageChildattributes => new List<CatalogAttributesModel>
        {
        };

        /// <summary>
        /// Supplies the mapping for the only entry whose ObjectTypeValue is ObjectStorageObject.
        /// Its 13 names are exactly the names shared by the object, bucket and virtual directory
        /// lists. The object list adds four names to this set, the bucket list adds seven, and the
        /// virtual directory list adds five.
        /// </summary>
        private static List<CatalogAttributesModel> GcpStorageBaseattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Each property builds its own list, and no list is derived from another. Adding a
                // name here does not add it to the object, bucket or virtual directory lists. A
                // name meant for all four types must be written into each list separately, or
                // these 13 names will no longer be the shared subset.
                ExternalAttribute = "creationTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "encryption",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "lastModifiedTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "name",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "publicAccess",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "storageClass",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
            new CatalogAttributesModel
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.None
            },
        };
    }
}
