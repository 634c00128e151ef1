/*
 * Describes, as fixed data, how eight external types whose service type is "avro" line up with the
 * application's own object types, and which external attribute names each type carries. GetModel
 * is the single entry point. It builds one CatalogModel per type and fills each entry's
 * AttributesMapping by reading a private static property that returns that type's attribute list.
 * No state is kept between calls, so the calls need no particular order, and each call hands back
 * newly built lists. Every attribute list holds the same eight common names, and five of the types
 * add names of their own on top of them.
 */
using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using Brivitro.Model.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;
/// <summary>
/// Implements ICatalogServiceModel with no fields and no constructor. Every member is computed when
/// it is read, so separate instances return equal data and share no mutable state with each other.
/// </summary>
internal class AvroModel : ICatalogServiceModel
{
    /// <summary>
    /// Expression-bodied, so the value is produced again on each read. It is the same for every
    /// instance, and nothing else in this class reads it.
    /// </summary>
    public string MainObjectTypeCode => string.Empty;

    /// <summary>
    /// Builds and returns a new list of eight entries on every call, one per external type name, in
    /// a fixed order: record, primitive, schema, collection, field, enum, type, fixed. Each
    /// AttributesMapping comes from a property that also builds a fresh list. A caller may
    /// therefore add to, remove from or change the returned lists without altering what a later
    /// call returns. Every entry sets ExternalServiceType to "avro" and IsImported to true.
    /// </summary>
    public List<CatalogModel> GetModel()
    {
        // The collection expression is target-typed by the method's return type, so each bare
        // new() below creates a CatalogModel. The order written here is the order callers see when
        // they iterate the result.
        return
        [
            new()
            {
                // ExternalTypeGuid is a fixed literal, and all eight entries use distinct values,
                // so each entry can be told apart by GUID as well as by ExternalName.
                // ObjectTypeValue is not unique. avro_record and avro_schema both map to
                // Structure, and avro_primitive and avro_fixed both map to DataType, so that value
                // alone cannot pick out one entry. avro_collection is the only entry set to None.
                ExternalTypeGuid = "d3c9ae3b-2bd3-c062-b1e8-3b90ce669b7e",
                ExternalName = "avro_record",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroRecordattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
            },            
            new()
            {
                ExternalTypeGuid = "f5b43dac-5224-1bf8-a8ff-bcff6d8b686a",
                ExternalName = "avro_primitive",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroPrimitiveattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataType
            },            
            new()
            {
                ExternalTypeGuid = "1f9384e1-4062-cd06-5627-7115259a4888",
                ExternalName = "avro_schema",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroSchemaattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
            },            
            new()
            {
                ExternalTypeGuid = "0389f5b6-8042-7b6f-446f-fde7eb340bc2",
                ExternalName = "avro_collection",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroCollectionattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.None
            },            
            new()
            {
                ExternalTypeGuid = "e115b5e4-7bb1-0cc6-e9ec-9db3d34cc964",
                ExternalName = "avro_field",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroFieldattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },            
            new()
            {
                ExternalTypeGuid = "79310696-ae00-b3cd-fe82-85422564ce4c",
                ExternalName = "avro_enum",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroEnumattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Enum
            },            
            new()
            {
                ExternalTypeGuid = "007ef540-08bb-fd5f-44f5-6b7a534ecde1",
                ExternalName = "avro_type",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroTypeattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Type
            },            
            new()
            {
                ExternalTypeGuid = "37b4d0af-51b3-be64-33ad-45d4907bce8e",
                ExternalName = "avro_fixed",
                ExternalServiceType = "avro",
                IsImported = true,
                AttributesMapping = AvroFixedattributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataType
            }
        ];
    }

    /// <summary>
    /// Attribute list for avro_record, fourteen names in all: the eight common names plus
    /// avro_notation, avroClass, doc, isLatest, type and versionId. As an expression-bodied static
    /// property, it allocates a new list and new CatalogAttributesModel objects each time GetModel
    /// reads it. Nothing is cached.
    /// </summary>
    private static List<CatalogAttributesModel> AvroRecordattributes =>
    [        
        new()
        {
            // In every attribute list, each entry leaves BrivitroField as an empty string and sets
            // AttributeOrigin to Standard. The list records only which external attribute names
            // belong to the type, not a target field.
            ExternalAttribute = "avro_notation",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "avroClass",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "doc",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "isLatest",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "versionId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Attribute list for avro_primitive, holding only the eight common names: description,
    /// displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and userDescription.
    /// avro_type and avro_fixed carry the same eight names in their own separate lists. A change to
    /// any one of these three lists does not carry over to the other two.
    /// </summary>
    private static List<CatalogAttributesModel> AvroPrimitiveattributes =>
    [        
        new()
        {
            // The eight common names keep the same relative order in every list, with extra names
            // placed among them by name, as in record's doc and isLatest between displayName and
            // name. Nothing in this class depends on that order.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Attribute list for avro_schema: the fourteen names of the avro_record list plus namespace,
    /// placed between name and owner. That makes fifteen, the longest list here. The record and
    /// schema lists are written out separately, so adding a name to one does not add it to the
    /// other.
    /// </summary>
    private static List<CatalogAttributesModel> AvroSchemaattributes =>
    [        
        new()
        {
            // avro_notation and avroClass appear only in this list and the avro_record list. The
            // other six lists have neither name.
            ExternalAttribute = "avro_notation",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "avroClass",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "doc",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "isLatest",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "namespace",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "versionId",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Attribute list for avro_collection, ten names in all: the eight common names plus items and
    /// type. It is the only list with "items", and it belongs to the only entry whose
    /// ObjectTypeValue is None.
    /// </summary>
    private static List<CatalogAttributesModel> AvroCollectionattributes =>
    [        
        new()
        {
            // "type" appears in four lists: record, schema, collection and enum. It is absent from
            // the primitive, field, type and fixed lists, so an edit that relies on "type" must
            // check which of the eight entries it touches.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "items",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Attribute list for avro_field, the entry mapped to Column, ten names in all: the eight
    /// common names plus default and doc. It is the only list with "default". Unlike the record,
    /// schema, collection and enum lists, it has no "type" name.
    /// </summary>
    private static List<CatalogAttributesModel> AvroFieldattributes =>
    [        
        new()
        {
            // "doc" occurs in just three lists: this one, avro_record's and avro_schema's. The
            // enum, collection, primitive, type and fixed lists lack it.
            ExternalAttribute = "default",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "doc",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Attribute list for avro_enum, ten names in all: the eight common names plus symbols and
    /// type. "symbols" occurs in no other list.
    /// </summary>
    private static List<CatalogAttributesModel> AvroEnumattributes =>
    [        
        new()
        {
            // In size and shape this list matches the avro_collection list name for name, except
            // that it has symbols where that list has items. Both have ten entries, with "type"
            // placed between replicatedTo and userDescription.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "symbols",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "type",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Attribute list for avro_type, the entry mapped to ObjectType.Type. It holds only the eight
    /// common names and is identical in content to the avro_primitive and avro_fixed lists.
    /// </summary>
    private static List<CatalogAttributesModel> AvroTypeattributes =>
    [        
        new()
        {
            // Any attribute name not listed here, such as "type" or "doc", has no entry in the
            // AttributesMapping that GetModel attaches to avro_type.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];

    /// <summary>
    /// Has exactly the eight common attributes. Like avro_primitive, this entry maps to the data
    /// type object type, and it has no "symbols" attribute.
    /// </summary>
    private static List<CatalogAttributesModel> AvroFixedattributes =>
    [        
        new()
        {
            // This is the last list GetModel reads on each call, because avro_fixed is the eighth
            // entry. Its entries match the avro_primitive list name for name and in the same
            // order.
            ExternalAttribute = "description",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "displayName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "name",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "owner",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "qualifiedName",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedFrom",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "replicatedTo",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        },
        new()
        {
            ExternalAttribute = "userDescription",
            BrivitroField = "",
            AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.Standard
        }
    ];
}
