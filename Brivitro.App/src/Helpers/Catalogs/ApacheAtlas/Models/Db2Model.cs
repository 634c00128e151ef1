/*
 * Describes the DB2 object types that an external metadata catalog can supply, as a fixed table.
 * Each of the thirteen descriptors returned by GetModel pairs an external type name and GUID with
 * an internal object type and a list of external attribute names to read. MainObjectTypeCode names
 * the db2_database descriptor, which callers of ICatalogServiceModel can match against
 * ExternalName. The private attribute-list properties are read only by GetModel, each once per
 * call, top to bottom, as the list initializer runs. Nothing is cached or shared between calls, so
 * no setup or call order is needed before GetModel.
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
    /// The class has no access modifier, so it is internal to its assembly. It keeps no state: the
    /// property and GetModel return values built from literals on each call.
    /// </summary>
    class Db2Model : ICatalogServiceModel
    {
        /// <summary>
        /// This string is the same text as the ExternalName of the db2_database entry in GetModel,
        /// so renaming either one means renaming both. In GetModel that entry has SCHEMA as its
        /// ObjectTypeValue.
        /// </summary>
        public string MainObjectTypeCode { get { return "db2_database"; } }
        
        /// <summary>
        /// GetModel builds a new list on every call, and each AttributesMapping comes from an
        /// expression-bodied property that also builds a new list on every read. A caller can
        /// therefore change the result without affecting any other call. One call creates 13
        /// CatalogModel entries and 13 attribute lists holding 127 attribute entries in all (12 +
        /// 14 + 8 + 8 + 9 + 8 + 8 + 8 + 9 + 9 + 8 + 12 + 14).
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Every entry sets ExternalServiceType to "DB2" and IsImported to true. Several
            // external names share one ObjectTypeValue. db2_table_column and db2_view_column both
            // map to COLUMN, and db2_query and db2_view_query both map to QUERY. db2_schema,
            // db2_server, db2_database and db2_trigger all map to SCHEMA. Within these groups,
            // only ExternalName and ExternalTypeGuid tell the entries apart.
            return new List<CatalogModel>()
            {
                new CatalogModel
                {
                    // All ExternalTypeGuid values in this list are distinct. The db2_view GUID is
                    // also written as the ParentExternalTypeGuid of the db2_view_query entry, so
                    // changing the view's GUID means changing that second copy in the same edit.
                    // No other entry sets a parent GUID.
                    ExternalTypeGuid = "cbb591f5-7a79-731c-643e-d6ef7a1c2206",
                    ExternalName = "db2_table_column",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2TableColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0a2d13de-9cfc-75f0-eb4f-9eb039da1ee2",
                    ExternalName = "db2_query",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Queryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Query,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1a16c92f-edf7-7a25-be8b-78d9e0d9efed",
                    ExternalName = "db2_schema",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Schemaattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "491ae6b5-8d31-8ee7-270c-d28ee5912ade",
                    ExternalName = "db2_server",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Serverattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "10096bf9-8dce-103a-6901-15a6248cf759",
                    ExternalName = "db2_view",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Viewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c0d80fa7-e529-256c-be2f-0e92f08e30ae",
                    ExternalName = "db2_database",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Databaseattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "7b00739f-c0cf-14fb-c6f8-227d609f2410",
                    ExternalName = "db2_unique_constraint",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2UniqueConstraintattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UniqueConstraint,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e52c1b38-f3b8-3226-fe89-f7a24ba73f54",
                    ExternalName = "db2_foreign_key",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2ForeignKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Query,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f605684a-eda5-0fe5-27e7-2b8aabde0a72",
                    ExternalName = "db2_index",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Indexattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Index,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9d7e56f4-c499-c1be-cc6f-a5a791988901",
                    ExternalName = "db2_table",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Tableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c0269c18-a3a7-18ae-5d71-c60dc603e794",
                    ExternalName = "db2_trigger",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2Triggerattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "fbb31048-796b-7905-79fa-8f940fb06b5b",
                    ExternalName = "db2_view_column",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2ViewColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1fe9f59d-36c4-cf8e-f23b-5e0c3826513f",
                    ExternalName = "db2_view_query",
                    ExternalServiceType = "DB2",
                    IsImported = true,
                    AttributesMapping = Db2ViewQueryattributes,
                    ParentExternalTypeGuid = "10096bf9-8dce-103a-6901-15a6248cf759",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Query,
                },
            };
        }
        
        /// <summary>
        /// Column attributes for tables, 12 entries. dataType, isNull, length and scale are the
        /// names that set it apart from the table list. Db2ViewColumnattributes holds the same
        /// twelve names as a separate list, so a change here does not reach view columns unless it
        /// is made there too.
        /// </summary>
        private static List<CatalogAttributesModel> Db2TableColumnattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // Every attribute list in this file is in alphabetical order of
                    // ExternalAttribute. Every entry uses CatalogAttributeOriginEnum.Standard, and
                    // none in this file uses another origin.
                    ExternalAttribute = "dataType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "isNull",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "length",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "scale",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Query attributes, 14 entries. These are the eight shared names plus columnMapping,
        /// errorMessage, inputs, outputs, query and status. Db2ViewQueryattributes holds the same
        /// fourteen names separately, so both lists need the same edit for queries and view queries
        /// to stay alike.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Queryattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // columnMapping sorts first here. Like inputs, outputs, query, status and
                    // errorMessage, it appears only in the two query lists.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "query",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Schema attributes, using the eight names shared by most types here: description,
        /// displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo and
        /// userDescription. The server, database, unique constraint, foreign key and trigger lists
        /// hold the same eight names, each as its own list.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Schemaattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // The eight shared names start here. In the column lists, dataType comes
                    // before description, and in the query lists, columnMapping comes before it.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Server attributes, the same eight names as Db2Schemaattributes. The db2_server entry
        /// that uses this list maps to SCHEMA.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Serverattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // description sits at index 0, as it does in every list that has neither
                    // dataType nor columnMapping. Each eight-name list is written out in the same
                    // order, so the same position holds the same name across all of them: index 2
                    // is name, index 4 is qualifiedName and index 7 is userDescription. In the
                    // nine-entry lists an extra name sorts in before name, which moves name to
                    // index 3. In the column and query lists, name is at index 5. A lookup by
                    // position would need a different index per type, while a lookup by
                    // ExternalAttribute does not.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// View attributes, 9 entries. This is the eight shared names plus modifiedTime, the same
        /// set as Db2Tableattributes.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Viewattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // modifiedTime is placed between displayName and name, where it falls
                    // alphabetically, so the list stays sorted. To keep that order, a new name
                    // goes where it sorts. A name starting with "c" would land at index 0, ahead
                    // of description, and one starting with "p" would go between owner and
                    // qualifiedName. Each read of Db2Viewattributes builds one list and nine new
                    // entries. GetModel reads it once, while initializing the db2_view descriptor,
                    // which is the fifth entry (index 4) of the returned list.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "modifiedTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Database attributes, the eight shared names. The db2_database entry that reads this list
        /// is the type named by MainObjectTypeCode.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Databaseattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // The db2_database descriptor that reads this list is the sixth entry of
                    // GetModel's list, at index 5, while the first entry is db2_table_column.
                    // Finding the main type named by MainObjectTypeCode therefore means matching
                    // ExternalName, not taking the first element. Its eight names equal those of
                    // the schema, server and trigger lists, and all four of those descriptors map
                    // to SCHEMA. A change made only here would give the database a different
                    // attribute set from the other three SCHEMA entries.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Unique constraint attributes, the eight shared names with nothing specific to
        /// constraints.
        /// </summary>
        private static List<CatalogAttributesModel> Db2UniqueConstraintattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // This is one of six eight-name lists, which together give 48 of the 127
                    // attribute entries a GetModel call creates. The three nine-entry lists give
                    // 27, the two column lists 24 and the two query lists 28. Its descriptor,
                    // db2_unique_constraint, is the only one mapped to UniqueConstraint, so unlike
                    // the SCHEMA group it differs from the others by ObjectTypeValue as well as by
                    // name. Adding a constraint-specific name here would change this type's count
                    // from 8 to 9 and the per-call total from 127 to 128.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Foreign key attributes, the eight shared names with nothing specific to keys.
        /// </summary>
        private static List<CatalogAttributesModel> Db2ForeignKeyattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // Its eight names and their order match Db2UniqueConstraintattributes exactly,
                    // yet the two are separate properties, so each read creates its own nine
                    // objects: one list and eight entries. An edit to the names here reaches only
                    // the db2_foreign_key descriptor, the eighth entry (index 7) of GetModel's
                    // list. Because the list is alphabetical, description stays at index 0 unless
                    // a name that sorts before it, such as one starting with "a", "b" or "c", is
                    // added.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Index attributes, 9 entries. This is the eight shared names plus isUnique, and it is the
        /// only list in this file that reads isUnique.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Indexattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // isUnique follows displayName and precedes name because "i" sorts between "d"
                    // and "n". That puts it at index 2 and pushes name to index 3. The descriptor
                    // using this list, db2_index, is the ninth entry (index 8) of GetModel's list
                    // and the only one mapped to Index. Removing isUnique would leave this type
                    // with exactly the eight shared names, the same set the four SCHEMA-mapped
                    // types read.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "isUnique",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Table attributes, 9 entries. This is the eight shared names plus modifiedTime, matching
        /// Db2Viewattributes name for name.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Tableattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // As in the view list, modifiedTime sits at index 2, between displayName and
                    // name. The db2_table descriptor, at index 9 of GetModel's list, maps to
                    // Table, while db2_view maps to View. Unlike the two column entries, which
                    // share COLUMN, these matching lists therefore serve different internal types.
                    // Adding a name here affects only tables, and the view list stays at nine
                    // entries unless it gets the same edit.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "modifiedTime",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// Trigger attributes, the eight shared names. The db2_trigger entry that uses this list
        /// maps to SCHEMA.
        /// </summary>
        private static List<CatalogAttributesModel> Db2Triggerattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // The descriptor reading this list, db2_trigger, is the eleventh entry (index
                    // 10) of GetModel's list. With the schema, server and database descriptors it
                    // makes four SCHEMA entries, whose lists together hold 32 attribute entries,
                    // eight each, all with the same names in the same order. A consumer grouping
                    // descriptors by ObjectTypeValue would see four SCHEMA entries with identical
                    // attribute names, and none of the eight names here is specific to triggers.
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// View column attributes, the same twelve names as Db2TableColumnattributes in the same
        /// order. Both column entries map to COLUMN, so keeping the two lists equal gives table and
        /// view columns the same attributes.
        /// </summary>
        private static List<CatalogAttributesModel> Db2ViewColumnattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // dataType sorts first here, as it does in the table column list.
                    ExternalAttribute = "dataType",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "isNull",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "length",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "scale",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
        
        /// <summary>
        /// View query attributes, the same fourteen names as Db2Queryattributes in the same order.
        /// The entry that uses this list is the only one carrying a ParentExternalTypeGuid, and
        /// that GUID points at db2_view.
        /// </summary>
        private static List<CatalogAttributesModel> Db2ViewQueryattributes =>
            new List<CatalogAttributesModel>
            {
                new CatalogAttributesModel
                {
                    // columnMapping sits at index 0, as in Db2Queryattributes, and the next five
                    // names are description, displayName, errorMessage, inputs and name. The
                    // db2_view_query descriptor is the last entry (index 12), while the db2_view
                    // descriptor its parent GUID points at is index 4. A single pass over the list
                    // in order therefore reaches the parent before the child. Each read of this
                    // property creates fifteen objects, one list and fourteen entries, which ties
                    // it with the query list as the largest of the thirteen lists.
                    ExternalAttribute = "columnMapping",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "description",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "displayName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "errorMessage",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "inputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "name",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "outputs",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "owner",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "qualifiedName",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "query",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedFrom",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "replicatedTo",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "status",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
                new CatalogAttributesModel
                {
                    ExternalAttribute = "userDescription",
                    BrivitroField = "",
                    AttributeOrigin = CatalogAttributeOriginEnum.Standard,
                },
            };
    }
}
