/*
 * Maps four external catalog entity types, all tagged with the service type "hbase", onto the
 * application's own object types, and pairs each external attribute name with an application
 * field. GetModel is the single entry point: it builds one CatalogModel per external type and
 * attaches the attribute list produced by the matching private static property. Nothing is cached
 * or shared between calls, because GetModel and every property getter build fresh lists, so a
 * caller can change what it receives without affecting later calls. MainObjectTypeCode names one
 * of those four external types as the top-level one.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel with constant data only. It has no fields and no constructor
    /// state, so every instance returns identical content and instances are interchangeable.
    /// </summary>
    class HbaseModel : ICatalogServiceModel
    {
        /// <summary>
        /// The value equals the ExternalName of the namespace entry in GetModel, which maps to
        /// ObjectType.Database, so the namespace is the type above tables and columns in this
        /// mapping. If either string is renamed the two no longer line up, so change them together.
        /// </summary>
        public string MainObjectTypeCode => "hbase_namespace";

        /// <summary>
        /// Builds a new list of four CatalogModel entries on every call. Each AttributesMapping
        /// comes from running a static property getter, so the attribute lists are newly allocated
        /// as well. For example, calling GetModel twice yields eight distinct CatalogModel objects
        /// and eight distinct attribute lists, with nothing shared between the two results.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The entries are ordered column family, column, namespace, table, and nothing in this
            // class reads that order. The column family and column entries both map to
            // ObjectType.Column, so ObjectTypeValue alone does not identify an entry. Within this
            // list only ExternalName and ExternalTypeGuid differ for every entry, while
            // ExternalServiceType is "hbase" for all four.
            return new List<CatalogModel> {
                new CatalogModel
                {
                    // The column family entry is the only one of the four whose IsImported is
                    // false; the other three are true. Each GUID is a fixed literal copied as is
                    // and tied to one ExternalName, so when editing an entry keep the GUID and the
                    // name together. This entry also carries the longest attribute list, with
                    // thirty names.
                    ExternalTypeGuid = "cdf0a8d2-3132-46b1-babf-37dee552a2a3",
                    ExternalName = "hbase_column_family",
                    ExternalServiceType = "hbase",
                    IsImported = false,
                    AttributesMapping = HbaseColumnFamilyAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0958b834-677e-72b7-ac6b-ae26f4f70ed8",
                    ExternalName = "hbase_column",
                    ExternalServiceType = "hbase",
                    IsImported = true,
                    AttributesMapping = HbaseColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8a1481c5-7fee-d47f-f8cc-987279b77082",
                    ExternalName = "hbase_namespace",
                    ExternalServiceType = "hbase",
                    IsImported = true,
                    AttributesMapping = HbaseNamespaceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0084679c-a141-2925-160d-527ffc19aba4",
                    ExternalName = "hbase_table",
                    ExternalServiceType = "hbase",
                    IsImported = true,
                    AttributesMapping = HbaseTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                }
            };
        }

        /// <summary>
        /// Attribute mapping for the column family type, with thirty external names. Only
        /// description and displayName are bound to application fields, Description and Title. The
        /// other twenty-eight have an empty BrivitroField. Every entry uses the ColumnProperties
        /// origin, as do all entries in the other three lists.
        /// </summary>
        private static List<CatalogAttributesModel> HbaseColumnFamilyAttributes
        {
            // This is a computed getter rather than a stored field, so each read allocates a new
            // list of thirty new CatalogAttributesModel objects. Because GetModel reads it once
            // per call, the column family entries returned by separate calls never share attribute
            // objects.
            get
            {
                // Entries are sorted alphabetically by ExternalAttribute, ignoring case, which is
                // why StoragePolicy sits between replicatedTo and ttl. Nothing here rejects a name
                // that appears twice, so keeping this order makes a duplicate easy to spot when
                // adding a name. The list also includes several names found only in this list,
                // such as the block cache, bloom filter, compression and version settings.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // The empty BrivitroField shown here is the form this class uses for an
                        // attribute with no application field. Across all four lists only three
                        // non-empty targets appear: Description, Title and Url. Mapping another
                        // attribute means replacing the empty string with a field name, as the
                        // description and displayName entries below do.
                        ExternalAttribute = "blockCacheEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "bloomFilterType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "cacheBloomsOnWrite",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "cacheDataOnWrite",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "cacheIndexesOnWrite",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "compactionCompressionType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "compressionType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "dataBlockEncoding",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "encryptionType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "evictBlocksOnClose",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inMemoryCompactionPolicy",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isMobEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "keepDeletedCells",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "maxVersions",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "minVersions",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "mobCompactPartitionPolicy",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "newVersionBehavior",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "prefetchBlocksOnOpen",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "StoragePolicy",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "ttl",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    }
                };
            }
        }

        /// <summary>
        /// Attribute mapping for the column type, with eight names: description, displayName, name,
        /// owner, qualifiedName, replicatedFrom, replicatedTo and userDescription. These eight are
        /// exactly the names that appear in all four lists, and each maps here the same way it does
        /// elsewhere in the class: description to Description, displayName to Title, the rest to an
        /// empty field.
        /// </summary>
        private static List<CatalogAttributesModel> HbaseColumnAttributes
        {
            // Like the other attribute getters, this builds a new list on every read, so changing
            // one column entry's mapping after GetModel returns leaves later results untouched.
            get
            {
                // The eight entries keep the same case-insensitive alphabetical order as the other
                // lists. Adding a column-specific attribute here does not affect the column family
                // entry, even though both entries map to ObjectType.Column, because each entry
                // reads its own property.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description maps to Description, while userDescription further down maps
                        // to an empty field. The two names are separate keys, and only the first
                        // one is bound to an application field.
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    }
                };
            }
        }

        /// <summary>
        /// Attribute mapping for the namespace type, the one named by MainObjectTypeCode and mapped
        /// to ObjectType.Database. It has twelve names: the eight core names found in every list,
        /// plus createTime, modifiedTime, parameters and clusterName. Of these, clusterName appears
        /// in no other list, and parameters is shared only with the table list. As in the other
        /// lists, only description and displayName are bound to fields.
        /// </summary>
        private static List<CatalogAttributesModel> HbaseNamespaceAttributes
        {
            // Each read returns a new list of twelve new objects, so the namespace entry from one
            // GetModel call shares nothing with the namespace entry from another.
            get
            {
                // The entries keep the case-insensitive alphabetical order used throughout, so
                // clusterName comes first and userDescription last. Nothing in the code enforces
                // this order. It only makes duplicates and omissions easier to spot when a list is
                // compared with the others.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // clusterName has an empty BrivitroField, like most entries, so among the
                        // four extra namespace names none is bound to an application field.
                        ExternalAttribute = "clusterName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "parameters",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    }
                };
            }
        }

        /// <summary>
        /// Attribute mapping for the table type, with eighteen names. It has the eight core names,
        /// createTime, modifiedTime and parameters, plus seven names found only here: durability,
        /// isCompactionEnabled, isNormalizationEnabled, isReadOnly, maxFileSize, replicasPerRegion
        /// and uri. The table list is the only one with a third bound field: uri maps to Url, next
        /// to description to Description and displayName to Title.
        /// </summary>
        private static List<CatalogAttributesModel> HbaseTableAttributes
        {
            // A new list of eighteen objects is built on each read, matching the other getters, so
            // callers may change the returned mappings freely without affecting later results.
            get
            {
                // The order is again case-insensitive alphabetical. replicasPerRegion comes before
                // replicatedFrom because the two names first differ at the letters s and t. The
                // uri entry sits between replicatedTo and userDescription, so search there when
                // checking or changing the Url binding.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // createTime, like modifiedTime, appears in the column family, namespace
                        // and table lists but not in the column list. In each of those lists it
                        // has an empty BrivitroField, so no timestamp attribute is bound to an
                        // application field here.
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "durability",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isCompactionEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isNormalizationEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isReadOnly",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "maxFileSize",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "parameters",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicasPerRegion",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "uri",
                        BrivitroField = "Url",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOrigin.CatalogAttributeOriginEnum.ColumnProperties
                    }
                };
            }
        }
    }
}
