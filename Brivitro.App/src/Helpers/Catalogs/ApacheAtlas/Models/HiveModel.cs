/*
 * Describes the Apache Atlas Hive type family to the catalog import code through the
 * ICatalogServiceModel members. GetModel returns fifteen entries, one per external Hive type. Each
 * entry pairs an external type GUID and name with an object kind and an import flag, and takes its
 * attribute-to-field list from one of the private static properties below. MainObjectTypeCode
 * names the entry that maps to the database kind. Every call builds new lists, so a caller that
 * edits the returned entries or attribute lists does not change what later calls return.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Static mapping for the Hive catalog type family. Each external type is paired with an object
    /// kind, and each external attribute of that type is paired with a target field. The class
    /// holds no state, and every member builds its lists anew on each access.
    /// </summary>
    internal class HiveModel : ICatalogServiceModel
    {
        /// <summary>
        /// This is the same string as the ExternalName of the entry mapped to ObjectType.Database
        /// in GetModel. Changing one without the other leaves this code naming a type that the
        /// model list does not contain.
        /// </summary>
        public string MainObjectTypeCode => "hive_db";
        /// <summary>
        /// Thirteen of the fifteen entries have IsImported set to true; only hive_column_lineage
        /// and hive_process_execution are false. Object kinds are shared: Sla has three types, and
        /// Column, DataConnection, DataProduct and Report have two each, so a kind does not
        /// identify a single external type. Only two entries set ParentExternalTypeGuid.
        /// hive_table_ddl repeats hive_table's ExternalTypeGuid, and hive_view_query repeats
        /// hive_view's. If either parent GUID string changes, the child's copy has to change with
        /// it, or the child points at a type that is not in this list.
        /// </summary>
        public List<CatalogModel> GetModel() => new List<CatalogModel>(15)
        {
            new CatalogModel{ExternalTypeGuid = "ff243e1b-cb72-d558-ac5e-515c45903160", ExternalName = "hive_view_column", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveViewColumnAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
            new CatalogModel{ExternalTypeGuid = "d4f0a329-abce-fc9b-68bc-c0767e9dce30", ExternalName = "hive_column", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveColumnAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
            new CatalogModel{ExternalTypeGuid = "2bb6f924-60c7-a0f4-baf1-3bc0a27bd99e", ExternalName = "hive_db_ddl", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveDbDdlAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataConnection },
            new CatalogModel{ExternalTypeGuid = "9a107a08-2df0-744f-b69c-70ef3b4ceb62", ExternalName = "hive_process", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveProcessAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataProduct },
            new CatalogModel{ExternalTypeGuid = "a6076ab9-fe6f-168e-9ef2-b65327d2631c", ExternalName = "hive_column_lineage", ExternalServiceType = "hive", IsImported = false, AttributesMapping = HiveColumnLineageAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Sla },
            new CatalogModel{ExternalTypeGuid = "5c70f011-9eb3-e7d6-c8bf-dbc1aa20e2ca", ExternalName = "hive_db", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveDbAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database },
            new CatalogModel{ExternalTypeGuid = "2e49eda1-e7c3-5a80-7295-f43b388d8459", ExternalName = "hive_view", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveViewAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View },
            new CatalogModel{ExternalTypeGuid = "78f7f4c0-1118-4e85-ece1-7e8d2bf3369b", ExternalName = "hive_table", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveTableAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table },
            new CatalogModel{ExternalTypeGuid = "8664ec05-9250-e5b6-e420-08392cc203eb", ExternalName = "hive_table_ddl", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveTableDdlAttributes, ParentExternalTypeGuid = "78f7f4c0-1118-4e85-ece1-7e8d2bf3369b", ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataConnection },
            new CatalogModel{ExternalTypeGuid = "9b1914d9-38b6-c88c-8e5a-a7e912d3d63b", ExternalName = "hive_process_execution", ExternalServiceType = "hive", IsImported = false, AttributesMapping = HiveProcessExecutionAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.DataProduct },
            new CatalogModel{ExternalTypeGuid = "e87cbe68-ff5d-bbfe-a9b3-e39249ea3ab0", ExternalName = "hive_view_query", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveViewQueryAttributes, ParentExternalTypeGuid = "2e49eda1-e7c3-5a80-7295-f43b388d8459", ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Transformation },
            new CatalogModel{ExternalTypeGuid = "2913f6cf-e46d-4ced-0fbb-23a91031fe5a", ExternalName = "hive_foreign_key", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveForeignKeyAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Sla },
            new CatalogModel{ExternalTypeGuid = "a3198d7f-2de9-ace6-7e8f-e37ef9b9b700", ExternalName = "hive_storagedesc", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveStoragedescAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Report },
            new CatalogModel{ExternalTypeGuid = "24460847-7f53-739b-06e5-962efbfc3e84", ExternalName = "hive_server", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveServerAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Report },
            new CatalogModel{ExternalTypeGuid = "0a71b091-a621-ec2b-d0fa-694e649928d4", ExternalName = "hive_unique_constraint", ExternalServiceType = "hive", IsImported = true, AttributesMapping = HiveUniqueConstraintAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Sla }
        };

        /// <summary>
        /// Attribute map for hive_view_column. This list and HiveColumnAttributes are the only maps
        /// that fill Nullable (from isNull) and DataLength (from length). Like every map in this
        /// class, it also fills Description from description and Title from displayName. Every
        /// entry uses CatalogAttributeOriginEnum.Native. Attributes such as scale, type and
        /// position carry an empty BrivitroField. The list holds 14 entries, matching its capacity.
        /// Because the property is expression-bodied, every read returns a new list.
        /// </summary>
        private static List<CatalogAttributesModel> HiveViewColumnAttributes => new List<CatalogAttributesModel>(14)
        {
            new CatalogAttributesModel{ ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_column. It holds the same 14 external names, target fields and
        /// origins in the same order as HiveViewColumnAttributes. The two lists are separate
        /// literals, so a change meant for both column kinds has to be made in each.
        /// </summary>
        private static List<CatalogAttributesModel> HiveColumnAttributes => new List<CatalogAttributesModel>(14)
        {
            new CatalogAttributesModel{ ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_db_ddl. queryText is the only attribute here with a target field,
        /// Definition. There is no description or displayName entry, so this type fills neither
        /// Description nor Title. There are seven entries, matching the capacity.
        /// </summary>
        private static List<CatalogAttributesModel> HiveDbDdlAttributes => new List<CatalogAttributesModel>(7)
        {
            new CatalogAttributesModel{ ExternalAttribute = "execTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryText", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "serviceType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_process, and the longest list in the class, with 22 entries
        /// matching the capacity. Besides Description and Title, only queryText has a target field,
        /// Definition. inputs, outputs, queryGraph and queryPlan are listed with empty BrivitroField
        /// values.
        /// </summary>
        private static List<CatalogAttributesModel> HiveProcessAttributes => new List<CatalogAttributesModel>(22)
        {
            new CatalogAttributesModel{ ExternalAttribute = "clusterName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "endTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "operationType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryGraph", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryPlan", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryText", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "recentQueries", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "startTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_column_lineage. In GetModel this type has IsImported set to
        /// false, yet it still defines Description and Title targets, like the imported types. The
        /// external names stay exactly as written here because they are matched as strings. There
        /// are 14 entries, matching the capacity.
        /// </summary>
        private static List<CatalogAttributesModel> HiveColumnLineageAttributes => new List<CatalogAttributesModel>(14)
        {
            new CatalogAttributesModel{ ExternalAttribute = "depenendencyType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "expression", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_db, the type named by MainObjectTypeCode. Only description and
        /// displayName carry target fields. location, managedLocation, ownerType and parameters are
        /// listed with empty BrivitroField values. There are 13 entries.
        /// </summary>
        private static List<CatalogAttributesModel> HiveDbAttributes => new List<CatalogAttributesModel>(13)
        {
            new CatalogAttributesModel{ ExternalAttribute = "clusterName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "location", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "managedLocation", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "ownerType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_view, with 15 entries. Only description and displayName carry
        /// target fields. The view's query text reaches Definition through the hive_view_query
        /// child type, not through this list.
        /// </summary>
        private static List<CatalogAttributesModel> HiveViewAttributes => new List<CatalogAttributesModel>(15)
        {
            new CatalogAttributesModel{ ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "lastAccessTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "retention", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_table, with 18 entries. viewExpandedText and viewOriginalText
        /// appear here with empty BrivitroField values. Only description and displayName fill
        /// fields, so a table gets no Definition from this map.
        /// </summary>
        private static List<CatalogAttributesModel> HiveTableAttributes => new List<CatalogAttributesModel>(18)
        {
            new CatalogAttributesModel{ ExternalAttribute = "aliases", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "lastAccessTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "retention", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "tableType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "temporary", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "viewExpandedText", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "viewOriginalText", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_table_ddl. It has the same seven external names in the same order
        /// as HiveDbDdlAttributes. Here, though, queryText has an empty BrivitroField, so no
        /// attribute of this type fills Definition, Description or Title. Every BrivitroField in
        /// this list is empty. The entry in GetModel links this type to hive_table through
        /// ParentExternalTypeGuid.
        /// </summary>
        private static List<CatalogAttributesModel> HiveTableDdlAttributes => new List<CatalogAttributesModel>(7)
        {
            new CatalogAttributesModel{ ExternalAttribute = "execTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryText", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "serviceType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_process_execution, a type marked IsImported false in GetModel.
        /// queryText fills Definition, as in HiveProcessAttributes. This list has hostName, which
        /// the process list does not. It lacks clusterName, errorMessage, inputs, outputs,
        /// operationType, recentQueries and status. There are 16 entries.
        /// </summary>
        private static List<CatalogAttributesModel> HiveProcessExecutionAttributes => new List<CatalogAttributesModel>(16)
        {
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "endTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "hostName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryGraph", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryPlan", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "queryText", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "startTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_view_query. Definition is filled from the external attribute
        /// "query" here, not from "queryText" as in the process and database DDL maps. A rename on
        /// either side has to keep that pairing. The entry in GetModel links this type to hive_view
        /// through ParentExternalTypeGuid. There are 14 entries, matching the capacity.
        /// </summary>
        private static List<CatalogAttributesModel> HiveViewQueryAttributes => new List<CatalogAttributesModel>(14)
        {
            new CatalogAttributesModel{ ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_foreign_key. Its eight entries have the same names, targets and
        /// order as HiveServerAttributes and HiveUniqueConstraintAttributes. Each of the three is a
        /// separate literal, so a shared change has to be repeated in all of them.
        /// </summary>
        private static List<CatalogAttributesModel> HiveForeignKeyAttributes => new List<CatalogAttributesModel>(8)
        {
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_storagedesc. It is the only list here without description or
        /// displayName, and every one of its 13 entries has an empty BrivitroField. No attribute of
        /// this type fills any field, even though the type is marked IsImported in GetModel.
        /// </summary>
        private static List<CatalogAttributesModel> HiveStoragedescAttributes => new List<CatalogAttributesModel>(13)
        {
            new CatalogAttributesModel{ ExternalAttribute = "bucketCols", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "compressed", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "inputFormat", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "location", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "numBuckets", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "outputFormat", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "parameters", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "serdeInfo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "sortCols", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "storedAsSubDirectories", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_server. It holds the same eight entries as the foreign key and
        /// unique constraint maps.
        /// </summary>
        private static List<CatalogAttributesModel> HiveServerAttributes => new List<CatalogAttributesModel>(8)
        {
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
        /// <summary>
        /// Attribute map for hive_unique_constraint. It holds the same eight entries as the foreign
        /// key and server maps.
        /// </summary>
        private static List<CatalogAttributesModel> HiveUniqueConstraintAttributes => new List<CatalogAttributesModel>(8)
        {
            new CatalogAttributesModel{ ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
            new CatalogAttributesModel{ ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Native},
        };
    }
}
