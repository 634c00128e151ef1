/*
 * Supplies a fixed table that maps ten external catalog types, all under the service type "aws",
 * to Brivitro object types, each paired with the list of external attribute names read for that
 * type. GetModel builds one CatalogModel per external type and fills its AttributesMapping by
 * reading one of the private static attribute properties below. Each of those properties builds a
 * new list every time it is read, so nothing is shared between calls. A caller may change the
 * returned objects without affecting later calls. The class keeps no fields and needs no setup, so
 * its members can be called in any order.
 */
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements the catalog service model interface with two public members, MainObjectTypeCode
    /// and GetModel; every other member is a private static property that only GetModel reads.
    /// Eight names appear in every non-empty attribute set here: description, displayName, name,
    /// owner, qualifiedName, replicatedFrom, replicatedTo and userDescription. The remaining names
    /// differ from kind to kind. Adding an external type takes two edits: a new attribute property
    /// and one more entry in GetModel.
    /// </summary>
    internal class AwsModel : Brivitro.App.Helpers.Catalogs.Interfaces.ICatalogServiceModel
    {
        /// <summary>
        /// Expression-bodied, so it is evaluated on each read, but it yields the same value every
        /// time and does not look at anything GetModel builds.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns ten entries, one per external type name, in a new list on every call. Each entry
        /// pairs a fixed type identifier and ExternalName with the service type "aws", IsImported
        /// set to true, the attribute set built by the matching property, and a Brivitro object
        /// type. Seven kinds map to TABLE, and aws_s3_pseudo_dir, aws_s3_v2_resource_set and
        /// aws_s3_v2_base map to FOLDER, DATA_PACKAGE and DATASET, in that order. The list is not
        /// keyed, so finding a kind by ExternalName means scanning all ten entries.
        /// </summary>
        public List<Brivitro.Import.Models.Catalogs.CatalogModel> GetModel()
        {
            // Each ObjectTypeValue is cast from one enum type to SharedObjectTypeEnum.ObjectType.
            // A C# enum cast carries the underlying integer, not the member name, so TABLE lands
            // on whichever shared member has the same number. If the two enums ever number their
            // members differently, these mappings shift without a compile error. Each attribute
            // property is read exactly once here, so one call builds ten attribute lists alongside
            // the ten entries.
            return new List<Brivitro.Import.Models.Catalogs.CatalogModel>()
            {
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "655005e3-f198-0fac-64de-3366d6bad5d5", ExternalName = "aws_s3_object", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3Objectattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "0141cb13-8370-ea2a-fde4-5241ce8c5f4c", ExternalName = "aws_s3_pseudo_dir", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3PseudoDirattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.FOLDER},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "2066c32d-b05d-4ed3-6487-0d49fd4d5314", ExternalName = "aws_s3_v2_container", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2Containerattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "e9861c89-4a13-c501-6f71-492f3e8f2b59", ExternalName = "aws_s3_v2_contained", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2Containedattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "8d3e9bbc-2b4e-6056-33ec-748a0416fa96", ExternalName = "aws_s3_v2_resource_set", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2ResourceSetattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.DATA_PACKAGE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "acda9bb7-3c8e-dc9a-debf-34575d564e6c", ExternalName = "aws_s3_v2_directory", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2Directoryattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "40dce781-66d0-fed2-cdb3-fb6ca150e254", ExternalName = "aws_s3_v2_object", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2Objectattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "76aa6bd9-0b77-3fa4-4847-af1915e54803", ExternalName = "aws_s3_bucket", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3Bucketattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "026eccc9-f136-c375-430a-de6f9c188666", ExternalName = "aws_s3_v2_bucket", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2Bucketattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.TABLE},
                new Brivitro.Import.Models.Catalogs.CatalogModel(){ ExternalTypeGuid = "8068e876-579f-4e62-2307-8b8c489737a0", ExternalName = "aws_s3_v2_base", ExternalServiceType = "aws", IsImported = true, AttributesMapping = AwsS3V2Baseattributes, ObjectTypeValue = (SharedObjectTypeEnum.ObjectType)Enums.ObjectTypeEnum.ObjectType.DATASET},
            };

        }

        /// <summary>
        /// The attribute set for aws_s3_object. Every attribute in this class has BrivitroField set
        /// to "" and AttributeOrigin set to TABLE, so the entries differ only in ExternalAttribute.
        /// This kind uses "lastModified", while the v2 object and directory kinds use
        /// "lastModifiedTime". The names must match each kind's own spelling.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3Objectattributes
        {
            // The getter runs on every access and builds seventeen new entries, so GetModel
            // receives a list that no other caller holds. Changes made to that list after an
            // import do not reach the next call.
            get
            {
                // Entries run alphabetically by ExternalAttribute, as in every set in this class;
                // nothing in this class depends on that order. Compared with the aws_s3_v2_object
                // set, this one has createTime but lacks bucketName, encryption, ownerName and
                // region. Trace: 20 v2 names, minus those four and lastModifiedTime, plus
                // createTime and lastModified, gives 20 − 5 + 2 = 17.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "compressionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "lastModified", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "storageClass", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_pseudo_dir, the only kind that GetModel maps to FOLDER; it
        /// holds fifteen entries.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3PseudoDirattributes
        {
            // Each read allocates fifteen new CatalogAttributesModel objects and a new list.
            // GetModel reads this property once per call, so two GetModel calls yield two
            // unrelated lists.
            get
            {
                // Unlike the object sets it has no size, eTag, storageClass or ownerId. Instead it
                // carries currentStorageLocation and objectPrefix, and it shares subdomain and
                // subject with the v2 directory set only.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "currentStorageLocation", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "objectPrefix", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "subdomain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "subject", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_container, which GetModel maps to TABLE.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2Containerattributes
        {
            // Returns a fresh empty list on each read, so adding to the list handed out by one
            // GetModel call does not show up in the next.
            get
            {
                // The collection initializer is empty, so the result has zero entries and is not
                // null. A loop over AttributesMapping for this kind does nothing. Calling First or
                // reading index zero on it would throw, as it does for any empty List.
                return new List<CatalogAttributesModel>
                {
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_contained, which GetModel also maps to TABLE.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2Containedattributes
        {
            get
            {
                // Same shape as the container set: an empty, non-null list built on each read.
                // Because the two kinds never share one list instance, entries can be added to
                // either getter without touching the other kind.
                return new List<CatalogAttributesModel>
                {
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_resource_set, the only kind mapped to DATA_PACKAGE. Its
        /// names differ most from the other sets: partitionCount, partitionTypes, schemaCount,
        /// totalSizeBytes and aggregatedProperties appear in no other set in this class.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2ResourceSetattributes
        {
            // Fourteen entries, the same count as the v2 base set, but only eight names overlap
            // with it. Those eight are exactly the eight found in every non-empty set.
            get
            {
                // It is the only non-empty set without awsTags. Its time name is modifiedTime,
                // while the v1 object set uses lastModified and the v2 object and directory sets
                // use lastModifiedTime, so three spellings of a modification time occur across
                // these kinds.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "aggregatedProperties", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "partitionCount", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "partitionTypes", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "schemaCount", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "totalSizeBytes", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_directory, which GetModel maps to TABLE rather than FOLDER,
        /// unlike aws_s3_pseudo_dir. At twenty-four entries it is the largest set in the class.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2Directoryattributes
        {
            // Each read builds twenty-four entries, more than any other getter here. GetModel pays
            // that cost once per call.
            get
            {
                // The list is the v2 object set plus four names: objectPrefix, storageLocation,
                // subdomain and subject, so 20 + 4 = 24. A name added to the v2 object set is not
                // picked up here automatically, because each getter writes out its own entries.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "bucketName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "compressionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "lastModifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "objectPrefix", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "storageClass", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "storageLocation", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "subdomain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "subject", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_object, mapped to TABLE; it holds twenty entries.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2Objectattributes
        {
            get
            {
                // The list equals the fourteen v2 base names plus six more: bucketName,
                // compressionType, dataType, lastModifiedTime, size and storageClass, giving 14 +
                // 6 = 20. The v2 directory set repeats all twenty and adds four, so an edit here
                // usually needs the same edit there.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "bucketName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "compressionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "lastModifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "size", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "storageClass", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_bucket, mapped to TABLE; it holds twenty entries.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3Bucketattributes
        {
            get
            {
                // Encryption appears here under two names, encryptionType and isEncrypted, while
                // the v2 bucket and v2 base sets use the single name encryption. The names
                // cloudWatchMetrics, domain, lifeCycleRules, partner, permissions and
                // s3AccessPolicies occur only in this set and the v2 bucket set.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "cloudWatchMetrics", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "createtime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "domain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "encryptionType", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "isEncrypted", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "lifeCycleRules", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "partner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "permissions", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "s3AccessPolicies", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_bucket, mapped to TABLE; it holds twenty-two entries.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2Bucketattributes
        {
            get
            {
                // The list is the fourteen v2 base names plus accountId, cloudWatchMetrics,
                // creationTime, domain, lifeCycleRules, partner, permissions and s3AccessPolicies:
                // 14 + 8 = 22. Against the aws_s3_bucket set it drops createtime, encryptionType
                // and isEncrypted and adds accountId, creationTime, encryption, eTag and
                // ownerName, so 20 − 3 + 5 = 22. accountId appears in no other set.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "accountId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "cloudWatchMetrics", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "creationTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "domain", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "lifeCycleRules", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "partner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "permissions", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "s3AccessPolicies", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }


        /// <summary>
        /// Attribute set for aws_s3_v2_base, the only kind GetModel maps to DATASET.
        /// </summary>
        private static List<CatalogAttributesModel> AwsS3V2Baseattributes
        {
            // Every one of these fourteen names also appears in the v2 object, v2 directory and v2
            // bucket sets, so this set is their common core. The four lists are written out
            // separately, though, so renaming a shared name means editing all four getters.
            get
            {
                // Fourteen entries, each with an empty BrivitroField and TABLE origin, like the
                // other sets. The DATASET mapping comes from the GetModel entry, not from anything
                // in these attribute rows.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel() { ExternalAttribute = "awsTags", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "encryption", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "eTag", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerId", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "ownerName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "region", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                    new CatalogAttributesModel() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.TABLE },
                };
            }
        }

    }
}
