/*
 * Describes relational-database metadata as catalog models, and declares how the attributes of
 * each external object kind are mapped. GetModel returns six CatalogModel entries, one each for
 * column, foreign key, instance, index, table and database, and each entry draws its attribute
 * list from one of the private static properties below. Those properties build a new list on every
 * read, so no list instance is shared between calls or between callers. Nothing here keeps state,
 * and the members can be called in any order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using CatalogAttributeOriginEnum = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum;

namespace Brivitro.App.Helpers.Catalogs.AutomaticMapping.Models
{
    /// <summary>
    /// Has no access modifier, so the class is internal to its assembly, and it is reached through
    /// ICatalogServiceModel. It holds no fields; every value it returns is built from literals
    /// inside the member bodies.
    /// </summary>
    class RdbmsModel : ICatalogServiceModel
    {
        /// <summary>
        /// The string "rdbms_db" is the same as the ExternalName of the Database entry in GetModel.
        /// If either string is renamed, the other must change with it to keep them equal.
        /// </summary>
        public string MainObjectTypeCode => "rdbms_db";

        /// <summary>
        /// Builds the list fresh on each call and takes nothing from outside. Calling it twice
        /// returns two separate lists whose entries and attribute lists are also separate objects,
        /// so a caller that edits the result does not change later results. For example,
        /// GetModel().Count is 6, and the rdbms_column entry's AttributesMapping holds 13 items.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Every entry sets ExternalServiceType to "rdbms" and IsImported to true. The entries
            // differ only in the type GUID, ExternalName, attribute list and ObjectTypeValue. They
            // appear in this order: column, foreign key, instance, index, table, database.
            return new List<CatalogModel>()
            {
                new CatalogModel()
                {
                    // Type GUIDs are kept as plain strings, not System.Guid values, and the six
                    // strings below are all different. Each one goes with a single ExternalName
                    // and ObjectTypeValue pair, so a new entry needs its own string rather than a
                    // copy of an existing one.
                    ExternalTypeGuid = "a59e0f7c-f61c-4256-9759-4f6fc6c53ca3",
                    ExternalName = "rdbms_column",
                    ExternalServiceType = "rdbms",
                    IsImported = true,
                    AttributesMapping = RdbmsColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "026f12cc-8ad1-4b34-ab3a-6dd56bda2b23",
                    ExternalName = "rdbms_foreign_key",
                    ExternalServiceType = "rdbms",
                    IsImported = true,
                    AttributesMapping = RdbmsForeignKeyAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ForeignKey
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "298f6ec8-575b-4d32-aebd-8ce8ccd7bc07",
                    ExternalName = "rdbms_instance",
                    ExternalServiceType = "rdbms",
                    IsImported = true,
                    AttributesMapping = RdbmsInstanceAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Instance
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "e4184b29-7308-42dc-a3f3-47ab6516f1a9",
                    ExternalName = "rdbms_index",
                    ExternalServiceType = "rdbms",
                    IsImported = true,
                    AttributesMapping = RdbmsIndexAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "8589c92f-22f1-48b3-9f73-585ca08a1e47",
                    ExternalName = "rdbms_table",
                    ExternalServiceType = "rdbms",
                    IsImported = true,
                    AttributesMapping = RdbmsTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel()
                {
                    ExternalTypeGuid = "abe87682-4421-45ef-adb3-781eb05d781f",
                    ExternalName = "rdbms_db",
                    ExternalServiceType = "rdbms",
                    IsImported = true,
                    AttributesMapping = RdbmsDbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
            };
        }


        /// <summary>
        /// Each expression-bodied property with `=&gt; new()` builds a new list and new items on
        /// every read. A static readonly field would instead return one shared instance that every
        /// caller could change. The column list has 13 items: six that belong to columns, followed
        /// by the seven that end all five lists.
        /// </summary>
        private static List<CatalogAttributesModel> RdbmsColumnAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // In every item of these lists, BrivitroField is an empty string and
                // AttributeOrigin is External. Only ExternalAttribute differs from item to item.
                // The names mix snake_case and camelCase, and they are stored exactly as spelled,
                // so a change in case or spelling changes the stored value.
                ExternalAttribute = "data_type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "length",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "default_value",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "comment",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isNullable",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isPrimaryKey",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
        };

        /// <summary>
        /// The foreign-key list is the smallest. It holds only the seven shared names (description,
        /// owner, displayName, userDescription, qualifiedName, replicatedFrom, replicatedTo), with
        /// nothing specific to foreign keys. Every other list ends with these same seven names in
        /// this same order.
        /// </summary>
        private static List<CatalogAttributesModel> RdbmsForeignKeyAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // Starts the shared block directly, so this list has no items before it, unlike
                // the other four.
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
        };

        /// <summary>
        /// The instance list is the longest, with 15 items: eight that belong to instances and then
        /// the seven shared names. The specific ones cover the engine and connection details:
        /// rdbms_type, platform, cloudOrOnPrem, hostname, port and protocol, followed by
        /// contact_info and comment.
        /// </summary>
        private static List<CatalogAttributesModel> RdbmsInstanceAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // Spelled rdbms_type with the service prefix, unlike the plain "type" item in the
                // table list. The two strings are different values and must not be merged.
                ExternalAttribute = "rdbms_type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "platform",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "cloudOrOnPrem",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "hostname",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "port",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "protocol",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "contact_info",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "comment",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
        };

        /// <summary>
        /// The index list has 10 items: index_type, isUnique and comment, followed by the seven
        /// shared names. Like the other properties, it builds a new list on every read.
        /// </summary>
        private static List<CatalogAttributesModel> RdbmsIndexAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // Here the type item is named index_type, while the instance and table lists use
                // rdbms_type and type. Each list keeps its own spelling.
                ExternalAttribute = "index_type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "isUnique",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "comment",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
        };

        /// <summary>
        /// The table list has 12 items: name_path, createTime, comment, type and contact_info,
        /// followed by the seven shared names.
        /// </summary>
        private static List<CatalogAttributesModel> RdbmsTableAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // Each item keeps only the attribute's name. Nothing here parses or checks the
                // value that an imported name_path or createTime will carry.
                ExternalAttribute = "name_path",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "createTime",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "comment",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "type",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "contact_info",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
        };

        /// <summary>
        /// The database list, which GetModel links to the "rdbms_db" entry that matches
        /// MainObjectTypeCode, has nine items: prodOrOther and contact_info, followed by the seven
        /// shared names.
        /// </summary>
        private static List<CatalogAttributesModel> RdbmsDbAttributes => new()
        {
            new CatalogAttributesModel()
            {
                // A new attribute for databases goes into this initializer as one more
                // CatalogAttributesModel item. It is then picked up on the next GetModel call,
                // because the list is rebuilt on every read.
                ExternalAttribute = "prodOrOther",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "contact_info",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "description",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "owner",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "displayName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "userDescription",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "qualifiedName",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedFrom",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
            new CatalogAttributesModel()
            {
                ExternalAttribute = "replicatedTo",
                BrivitroField = "",
                AttributeOrigin = CatalogAttributeOriginEnum.External,
            },
        };
    }
}
