/*
 * Declares which four external hbase object types the catalog import describes, the documentation
 * object type each one becomes, and which external attributes feed which documentation fields.
 * GetModel returns one CatalogModel per type. Each entry takes its attribute list from one of four
 * private static getters, and each getter builds its list from literals on every access.
 * MainObjectTypeCode names one of those entries by repeating its ExternalName, so the two values
 * must stay in step. No fields hold state and no member depends on an earlier call, so the members
 * can be called in any order and any number of times.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Describes how objects from the "hbase" service are imported. There are four object types:
    /// namespace, table, column family and column. Each one has its own list that maps external
    /// attributes to documentation fields.
    /// </summary>
    internal class HbaseModel : ICatalogServiceModel
    {
        /// <summary>
        /// Returns the same literal on every read, and the property has no setter. The literal is a
        /// separate copy of the first entry's ExternalName in GetModel, not a value read from that
        /// entry. If "hbase_namespace" is renamed in one place but not the other, this code no
        /// longer names any entry that GetModel returns.
        /// </summary>
        public string MainObjectTypeCode
        {
            // This code has to be the ExternalName of one of the entries that GetModel returns.
            // Here that entry is the namespace, which is imported as a Model.
            get { return "hbase_namespace"; }
        }

        /// <summary>
        /// Builds a fresh list on every call, so callers can change it without affecting other
        /// calls. The order of the entries is namespace, column family, column, table. The shown
        /// code does not make that order depend on the parent and child structure.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Namespace maps to Model, column family and column both map to Trigger, and table
            // maps to Package. Column family is the only entry with IsImported false. Column
            // family and column share ObjectType.Trigger, so the object type alone does not tell
            // them apart; only the GUID or ExternalName does. Each AttributesMapping reads one of
            // the static getters below, and that getter builds its list at that moment. So one
            // GetModel call allocates 4 entries and 11 + 29 + 7 + 17 = 64 attribute entries.
            return new List<CatalogModel>() {
                new CatalogModel
                {
                    // Each entry ties one external type, identified by its GUID and by
                    // ExternalName, to a documentation object type. The GUIDs and names are
                    // literals and have to match the ones the external store reports. Changing
                    // either one means that type is no longer matched.
                    ExternalTypeGuid = "d15bc333-946f-4541-99b4-3ab658500d00",
                    ExternalName = "hbase_namespace",
                    ExternalServiceType = "hbase",
                    IsImported = true,
                    AttributesMapping = HbaseNamespaceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Model
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ad1587b7-3931-47d5-b939-ea7d27f69b0e",
                    ExternalName = "hbase_column_family",
                    ExternalServiceType = "hbase",
                    IsImported = false,
                    AttributesMapping = HbaseColumnFamilyAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Trigger
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c2f25396-d40f-44b9-a06e-960dabc78fd5",
                    ExternalName = "hbase_column",
                    ExternalServiceType = "hbase",
                    IsImported = true,
                    AttributesMapping = HbaseColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Trigger
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ec4f062a-d3ef-455c-9a7e-39d9c9982c8a",
                    ExternalName = "hbase_table",
                    ExternalServiceType = "hbase",
                    IsImported = true,
                    AttributesMapping = HbaseTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
                }
            };
        }

        /// <summary>
        /// Attribute list for the hbase_namespace entry. It has 11 entries: 2 name a documentation
        /// field and 9 leave BrivitroField empty. It is a private static property with only a
        /// getter, and GetModel is its only reader in this class, so edits here affect the
        /// namespace type alone. It is the only list with "clusterName". It shares "parameters"
        /// with the table list and the two time entries with the column family and table lists.
        /// </summary>
        static List<CatalogAttributesModel> HbaseNamespaceAttributes
        {
            // Every entry, here and in the other three lists, sets AttributeOrigin to
            // CatalogAttributeOriginEnum.EA, so in this model the origin value never tells one
            // attribute from another. The short name compiles because the using static directive
            // at the top brings the members of CatalogAttributeOrigin into scope. Without that
            // directive, every entry would have to spell out the containing type.
            get
            {
                // Each access to this property builds a new list, so a caller that edits the
                // returned list or its entries changes nothing for the next call or for any other
                // object type.
                return new List<CatalogAttributesModel>()
                {
                    new CatalogAttributesModel
                    {
                        // An empty BrivitroField keeps the external attribute as an entry with no
                        // documentation field behind it. Here only "description" maps to
                        // Description and "displayName" maps to Title.
                        ExternalAttribute = "clusterName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "parameters",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    }
                };
            }
        }

        /// <summary>
        /// Attribute list for hbase_column_family, the one type whose GetModel entry sets
        /// IsImported to false. At 29 entries it is the longest list: 22 entries from createTime to
        /// mobCompactPartitionPolicy, followed by the seven shared attributes. Only 2 of the 29
        /// name a field, so 27 keep an empty BrivitroField.
        /// </summary>
        static List<CatalogAttributesModel> HbaseColumnFamilyAttributes
        {
            // Twenty settings sit between the two time entries and the shared tail, running from
            // bloomFilterType to mobCompactPartitionPolicy. Each key occurs only once in this
            // list. The import flag for this type lives on its GetModel entry, not here, so
            // editing this list changes which attributes that entry carries but leaves it marked
            // as not imported.
            get
            {
                // This list holds the family-level storage settings, such as compression,
                // versions, ttl and caching. None of them maps to a documentation field. As in the
                // other lists, only "description" maps to Description and "displayName" maps to
                // Title. The key "StoragePolicy" starts with a capital letter, unlike every other
                // key in these lists, and it is kept exactly as it is written.
                return new List<CatalogAttributesModel>()
                {
                    new CatalogAttributesModel
                    {
                        // The column family list has no "clusterName" or "parameters" entries. The
                        // namespace list has both, and the table list has "parameters".
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "bloomFilterType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "compressionType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "compactionCompressionType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "encryptionType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inMemoryCompactionPolicy",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "keepDeletedCells",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "maxVersions",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "minVersions",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "dataBlockEncoding",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "StoragePolicy",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "ttl",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "blockCacheEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "cacheBloomsOnWrite",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "cacheDataOnWrite",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "cacheIndexesOnWrite",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "evictBlocksOnClose",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "prefetchBlocksOnOpen",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "newVersionBehavior",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isMobEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "mobCompactPartitionPolicy",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    }
                };
            }
        }

        /// <summary>
        /// Attribute list for hbase_column, the shortest at 7 entries: 2 name a documentation field
        /// and 5 keep an empty BrivitroField. The column entry shares ObjectType.Trigger with the
        /// column family entry, yet their lists differ. This one lacks the 22 time and setting
        /// entries that come before the shared tail in the family list.
        /// </summary>
        static List<CatalogAttributesModel> HbaseColumnAttributes
        {
            // Each list is written out in full, so the seven shared entries exist as four separate
            // copies, one per getter. Changing how a shared attribute maps, for instance pointing
            // "owner" at a field, means editing all four getters. Editing only this one changes
            // columns alone.
            get
            {
                // The column list contains only the attributes that all four lists share, from
                // "description" to "replicatedTo". It has no time, storage or parameter
                // attributes.
                return new List<CatalogAttributesModel>()
                {
                    new CatalogAttributesModel
                    {
                        // The shared tail keeps one order in every list: description, owner,
                        // displayName, userDescription, qualifiedName, replicatedFrom,
                        // replicatedTo. Here it is the whole list, so description sits at index 0.
                        // In the namespace list it sits at index 4, in the table list at index 10
                        // and in the column family list at index 22.
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    }
                };
            }
        }

        /// <summary>
        /// Attribute list for hbase_table, which GetModel maps to ObjectType.Package. It has 17
        /// entries: 10 before the shared tail, then the 7 shared ones. Three of them name a
        /// documentation field (uri to Url, description to Description, displayName to Title), so
        /// 14 keep an empty BrivitroField.
        /// </summary>
        static List<CatalogAttributesModel> HbaseTableAttributes
        {
            // The six table-level settings are maxFileSize, isReadOnly, isCompactionEnabled,
            // isNormalizationEnabled, replicasPerRegion and durability. None of them has the same
            // name as any of the twenty column family settings. The field names "Url",
            // "Description" and "Title" are plain strings, so the compiler does not check them
            // against any field, and a misspelling in any of them would still compile.
            get
            {
                // The table list begins with "uri", then "parameters" and the create and modified
                // times. Next come the table-level settings, from "maxFileSize" to "durability".
                // It ends with the same shared attributes that appear at the end of the other
                // lists.
                return new List<CatalogAttributesModel>()
                {
                    new CatalogAttributesModel
                    {
                        // Only the table list maps "uri" to Url. The namespace, column family and
                        // column entries never fill in a URL.
                        ExternalAttribute = "uri",
                        BrivitroField = "Url",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "parameters",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "createTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "maxFileSize",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isReadOnly",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isCompactionEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isNormalizationEnabled",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicasPerRegion",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "durability",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "Description",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "Title",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.EA
                    }
                };
            }
        }
    }
}
