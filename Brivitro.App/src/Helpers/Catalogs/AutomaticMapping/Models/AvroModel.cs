/*
 * Describes, as static data, the catalog object types an Avro source contributes and the external
 * attribute names each type carries. GetModel builds one CatalogModel per Avro kind. Each entry
 * gets a fixed type identifier, the service label "avro", an imported flag and a Brivitro object
 * type, plus the attribute list from one of the private static properties below. Every attribute
 * list ends with the same seven common attributes, preceded by zero to seven kind-specific ones.
 * Nothing is cached or shared: each GetModel call and each property read builds new lists, so the
 * calls can be made in any order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Stateless implementation of ICatalogServiceModel for Avro. It has no fields, so one instance
    /// or many behave the same, and separate calls never share list or row objects.
    /// </summary>
    internal class AvroModel : ICatalogServiceModel
    {
        /// <summary>
        /// Matches the ExternalName of the first entry GetModel returns, which singles out the
        /// collection kind as the main object type. Changing either string without the other breaks
        /// that match. The expression body returns the same literal on every read.
        /// </summary>
        public string MainObjectTypeCode => "avro_collection";
        /// <summary>
        /// Returns eight entries in a fixed order: collection, type, fixed, primitive, schema,
        /// record, field, enum. ExternalName and ExternalTypeGuid differ across all eight, but
        /// ObjectTypeValue does not. Schema and record both map to Schema, and fixed and enum both
        /// map to CustomObject, so ObjectTypeValue alone cannot tell those pairs apart.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // A new list is built on each call, and each AttributesMapping below reads a property
            // that also builds a new list. A caller that edits the result, for example by setting
            // a BrivitroField on a row, changes only its own copy and not what the next call
            // returns.
            var model = new List<CatalogModel>()
            {
                new ()
                {
                    // The identifier strings are fixed literals kept exactly as given, and all
                    // eight differ. Every entry sets ExternalServiceType to "avro" and IsImported
                    // to true, so only the name, identifier, attribute list and object type vary
                    // between entries.
                    ExternalTypeGuid = "1c0f925d-d04a-46bb-aeb7-22ada38387dd",
                    ExternalName = "avro_collection",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroCollectionAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Collection
                },
                new ()
                {
                    ExternalTypeGuid = "c83ae10e-a74f-465e-83ba-96f91a40da90",
                    ExternalName = "avro_type",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroTypeAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TypeSchema
                },
                new ()
                {
                    ExternalTypeGuid = "f2cd43c7-6178-485f-b8cd-873c75ae02f0",
                    ExternalName = "avro_fixed",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroFixedAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CustomObject
                },
                new ()
                {
                    ExternalTypeGuid = "709deda8-a176-40e2-83e7-ab0aff23bbc1",
                    ExternalName = "avro_primitive",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroPrimitiveAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.TypeReference
                },
                new ()
                {
                    ExternalTypeGuid = "b03eae97-868a-40ab-8a03-7ddf504df4e5",
                    ExternalName = "avro_schema",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroSchemaAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new ()
                {
                    ExternalTypeGuid = "290ce0a6-bc3c-4ccf-bf1f-9d077642103f",
                    ExternalName = "avro_record",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroRecordAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                },
                new ()
                {
                    ExternalTypeGuid = "79bdadc6-8e23-4a71-8a95-859fbd0eb28c",
                    ExternalName = "avro_field",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroFieldAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new ()
                {
                    ExternalTypeGuid = "fe9a6ce3-ddad-4627-a4f8-fa37ba80369c",
                    ExternalName = "avro_enum",
                    ExternalServiceType = "avro",
                    IsImported = true,
                    AttributesMapping = AvroEnumAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CustomObject
                }
            };
            // The list holds exactly eight entries, none of them null. None has an empty
            // AttributesMapping, because the shortest lists (type, fixed, primitive) still have
            // seven rows.
            return model;
        }

        /// <summary>
        /// Attributes for the collection kind: the two kind-specific names type and items, then the
        /// seven common ones, nine rows in all.
        /// </summary>
        private static List<CatalogAttributesModel> AvroCollectionAttributes
        {
            // This is a get-only property rather than a field, so the initializer below runs on
            // every read and returns a new list with new row objects each time.
            get
            {
                // Every row starts with an empty BrivitroField and NotMapped origin, so this list
                // names which external attributes exist without mapping any of them.
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // Kind-specific rows come first. From description onward, the seven rows
                        // match the tail of every other attribute list in this class, name for
                        // name and in the same order.
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "items",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Nine rows. External names repeat across lists (type appears for collection,
                // schema, record and enum), so a name alone does not say which kind a row belongs
                // to; only the list it sits in does.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the type kind, which GetModel pairs with TypeSchema: only the seven
        /// common rows, with no kind-specific ones. The fixed and primitive lists below hold the
        /// same seven names in the same order. These three kinds therefore differ here only in
        /// which separate property each one reads.
        /// </summary>
        private static List<CatalogAttributesModel> AvroTypeAttributes
        {
            // Like every getter in this class, this one allocates on each access. Two reads return
            // equal contents but distinct objects.
            get
            {
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // Starts directly at description because this kind adds nothing before the
                        // common block.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Seven rows, the minimum size of any list in this class.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the fixed kind, which GetModel pairs with CustomObject. Its content
        /// equals AvroTypeAttributes, but it is a separate property, so editing one list's rows
        /// here leaves the other unchanged.
        /// </summary>
        private static List<CatalogAttributesModel> AvroFixedAttributes
        {
            get
            {
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // Starting at description keeps the shared block at the end, the layout
                        // every list in this class follows.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Seven rows, the same names as the type and primitive lists.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the primitive kind, which GetModel pairs with TypeReference. Like type
        /// and fixed, it carries only the seven common rows.
        /// </summary>
        private static List<CatalogAttributesModel> AvroPrimitiveAttributes
        {
            get
            {
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // No kind-specific rows precede the common block here.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Seven rows.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the schema kind, the longest list. It has seven kind-specific names
        /// (namespace, type, doc, avro_notation, versionId, isLatest, avroClass) followed by the
        /// seven common ones, fourteen rows in all.
        /// </summary>
        private static List<CatalogAttributesModel> AvroSchemaAttributes
        {
            get
            {
                // A List keeps insertion order, so anything reading these rows by position sees
                // namespace first and replicatedTo last.
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // namespace is the only row that sets this list apart from the record
                        // list. The other thirteen rows appear in the record list in the same
                        // order.
                        ExternalAttribute = "namespace",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "doc",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "avro_notation",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "versionId",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "isLatest",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "avroClass",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Fourteen rows: 7 kind-specific plus 7 common.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the record kind, which GetModel also maps to Schema. It is the schema
        /// list without the namespace row, so 6 kind-specific plus 7 common gives thirteen rows.
        /// </summary>
        private static List<CatalogAttributesModel> AvroRecordAttributes
        {
            get
            {
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // Begins at type rather than namespace. From here on, the names and their
                        // order are the same as in the schema list.
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "doc",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "avro_notation",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "versionId",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "isLatest",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "avroClass",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Thirteen rows.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the field kind, which GetModel maps to Table: doc and default, then the
        /// seven common rows, nine in all.
        /// </summary>
        private static List<CatalogAttributesModel> AvroFieldAttributes
        {
            get
            {
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // doc also appears in the schema and record lists; default appears only in
                        // this list.
                        ExternalAttribute = "doc",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "default",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Nine rows: 2 kind-specific plus 7 common.
                return attributes;
            }
        }

        /// <summary>
        /// Attributes for the enum kind, which GetModel maps to CustomObject, the same as the fixed
        /// kind. It has type and symbols, then the seven common rows, nine in all.
        /// </summary>
        private static List<CatalogAttributesModel> AvroEnumAttributes
        {
            get
            {
                var attributes = new List<CatalogAttributesModel>()
                {
                    new ()
                    {
                        // type is shared with the collection, schema and record lists, while
                        // symbols appears only here. Those two rows are what separate this list
                        // from the fixed list, which shares the same object type but has no
                        // kind-specific rows.
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "symbols",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                    new ()
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.NotMapped,
                    },
                };
                // Nine rows. Like every other list in this class, it is rebuilt each time the
                // property is read.
                return attributes;
            }
        }
    }
}
