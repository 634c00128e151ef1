/*
 * Describes five Ozone entity types from an Apache Atlas catalog: how each maps onto one of the
 * program's object types, and which of its attributes are listed. GetModel is the only entry
 * point. It builds a list of five CatalogModel entries, each pairing a catalog type name and a
 * fixed type GUID with an ObjectType value and one of the static attribute-list properties further
 * down. Those properties are expression-bodied, so every call to GetModel builds fresh attribute
 * lists, and no state is shared between calls or callers. Key, bucket and volume carry attribute
 * lists, while child and parent carry empty ones.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// The class holds no fields and rebuilds all output on demand, so an instance needs no setup
    /// and its members can be called in any order.
    /// </summary>
    internal class OzoneModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the empty string on every call, so no entry from GetModel is named here as the
        /// main object type.
        /// </summary>
        public string MainObjectTypeCode => string.Empty;

        /// <summary>
        /// Returns a new list on every call, in the order key, child, bucket, volume, parent. That
        /// order comes only from the initializer, and nothing in this class looks entries up by
        /// position. A caller that adds to or removes from the result changes only its own copy.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Every entry sets ExternalServiceType to "ozone" and IsImported to true, so only the
            // GUID, ExternalName, attribute list and ObjectType differ between entries. Four
            // entries use Ozone_-prefixed ObjectType members, but ozone_volume maps to
            // ObjectType.Volume. To add a type, copy an entry and give it a new GUID, its catalog
            // type name and its own attribute property.
            return new List<CatalogModel>
            {
                new CatalogModel
                {
                    // The five ExternalTypeGuid values are distinct fixed strings written as GUID
                    // text. They are stored as plain strings, so nothing here parses or checks
                    // their format, and a mistyped value still compiles.
                    ExternalTypeGuid="de2fd6de-6d9e-469f-e575-d5aebfdbb2bb",
                    ExternalName="ozone_key",
                    ExternalServiceType="ozone",
                    IsImported=true,
                    AttributesMapping=OzoneKeyattributes,
                    ObjectTypeValue=Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Ozone_key
                },
                new CatalogModel
                {
                    ExternalTypeGuid="306d6185-67a1-a641-e639-c7aa1fb876eb",
                    ExternalName="ozone_child",
                    ExternalServiceType="ozone",
                    IsImported=true,
                    AttributesMapping=OzoneChildattributes,
                    ObjectTypeValue=Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Ozone_child
                },
                new CatalogModel
                {
                    ExternalTypeGuid="43961efa-b100-ce7b-fb8e-65a71186c139",
                    ExternalName="ozone_bucket",
                    ExternalServiceType="ozone",
                    IsImported=true,
                    AttributesMapping=OzoneBucketattributes,
                    ObjectTypeValue=Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Ozone_bucket
                },
                new CatalogModel
                {
                    ExternalTypeGuid="0a6f0e54-24c8-df93-6b0f-7bf809de520d",
                    ExternalName="ozone_volume",
                    ExternalServiceType="ozone",
                    IsImported=true,
                    AttributesMapping=OzoneVolumeattributes,
                    ObjectTypeValue=Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Volume
                },
                new CatalogModel
                {
                    ExternalTypeGuid="02bc7afb-96ab-bf3c-cf70-7f658a5b0774",
                    ExternalName="ozone_parent",
                    ExternalServiceType="ozone",
                    IsImported=true,
                    AttributesMapping=OzoneParentattributes,
                    ObjectTypeValue=Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Ozone_parent
                }
        };
        }

        /// <summary>
        /// Each access builds a new thirteen-entry list for ozone_key. Nine names recur in the
        /// bucket and volume lists: creationTime, description, displayName, name, owner,
        /// qualifiedName, replicatedFrom, replicatedTo and userDescription. The names dataSize,
        /// keyLocations, replicationFactor and replicationType appear only here.
        /// </summary>
        static List<CatalogAttributesModel> OzoneKeyattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Each ExternalAttribute must match the catalog's attribute name exactly as
                // written, including case, or it will not line up with what the catalog returns.
                // BrivitroField is left empty in every entry, so no attribute here is tied to a
                // program field. Every entry takes its value from the Attribute origin.
                ExternalAttribute="creationTime",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="dataSize",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="description",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="keyLocations",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicationFactor",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicationType",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            }
        };
        /// <summary>
        /// Returns an empty list rather than null, so GetModel still lists ozone_child but maps
        /// none of its attributes, and a loop over its AttributesMapping runs zero times.
        /// </summary>
        static List<CatalogAttributesModel> OzoneChildattributes => new List<CatalogAttributesModel> { };
        /// <summary>
        /// Twelve entries for ozone_bucket: beyond the nine shared names, encryptionKeyName,
        /// storageType and versioningEnabled are specific to buckets. Like the key list, it is
        /// rebuilt on each access, so a change a caller makes to one returned list never reaches
        /// another.
        /// </summary>
        static List<CatalogAttributesModel> OzoneBucketattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // Entries in this and the other lists are ordered alphabetically by
                // ExternalAttribute. Nothing in this class checks for repeated names, so adding a
                // name already present would produce two identical mappings in the same list.
                ExternalAttribute="creationTime",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="description",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="encryptionKeyName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="storageType",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="versioningEnabled",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            }
        };
        /// <summary>
        /// Eleven entries for ozone_volume, used by the entry whose ObjectTypeValue is Volume. The
        /// names admin and quota appear only in this list.
        /// </summary>
        static List<CatalogAttributesModel> OzoneVolumeattributes => new List<CatalogAttributesModel>
        {
            new CatalogAttributesModel
            {
                // As in the key and bucket lists, only the ExternalAttribute string varies between
                // entries here, and the other two properties are the same throughout.
                ExternalAttribute="admin",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="creationTime",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="description",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="displayName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="name",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="owner",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="qualifiedName",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="quota",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedFrom",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="replicatedTo",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            },
            new CatalogAttributesModel
            {
                ExternalAttribute="userDescription",
                BrivitroField="",
                AttributeOrigin=CatalogAttributeOriginEnum.Attribute
            }
        };
        /// <summary>
        /// Empty, like the child list, so ozone_parent gets no attribute mappings. These are static
        /// properties rather than field initializers, so declaring them after GetModel does not
        /// affect the values it reads.
        /// </summary>
        static List<CatalogAttributesModel> OzoneParentattributes => new List<CatalogAttributesModel> { };
    }
}
