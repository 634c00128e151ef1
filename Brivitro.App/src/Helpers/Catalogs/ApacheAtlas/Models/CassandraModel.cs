/*
 * Defines, for catalog import, how nine Cassandra entity types map to local object types and which
 * external attributes each type lists; each type is known by an external type GUID and a name.
 * GetModel assembles the nine entries. Each entry takes its attribute list from a private static
 * property that builds a new list on every read, so calls and entries share no mutable state.
 * MainObjectTypeCode names the cluster type, which maps to PROJECT, as the main object type. The
 * one parent link in the model ties the view query type to the materialized view type by GUID, and
 * the members need no particular call order.
 */
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using CatalogAttributeOriginEnum = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum;
using ObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Holds no fields and reads no input, so every instance and every call yields equal data. Its
    /// only behavior is to assemble constant mappings for the interface's two members, which makes
    /// it cheap to construct wherever a model is needed.
    /// </summary>
    class CassandraModel : ICatalogServiceModel
    {
        /// <summary>
        /// This must match the ExternalName of the cluster entry in GetModel, which maps to
        /// ObjectTypeEnum.PROJECT. If only one of the two is renamed, this code names no entry of
        /// the model.
        /// </summary>
        public string MainObjectTypeCode { get => "cassandra_cluster"; }

        /// <summary>
        /// Builds a new list on each call from literal values and the attribute properties below.
        /// Because those properties are expression-bodied, each AttributesMapping here is its own
        /// list instance. A caller that edits the attributes of one entry, or of one call's result,
        /// does not change another. Three local object types receive two external types each: Query
        /// from both query types, ViewColumn from both column types, and Index from the index and
        /// materialized view types. A lookup by ObjectTypeValue alone can therefore match two
        /// entries, while ExternalName and ExternalTypeGuid stay distinct across all nine.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // The capacity of 9 equals the number of entries that follow. It only presizes the
            // list, so a tenth entry would still be added; raising the number along with it just
            // spares a regrow. Entries are not ordered parent-first: the view query comes before
            // the materialized view it names as parent, and the cluster, which MainObjectTypeCode
            // picks as the main type, sits fifth.
            List<CatalogModel> model = new List<CatalogModel>(9)
            {
                new CatalogModel
                {
                    // ParentExternalTypeGuid on this entry holds the ExternalTypeGuid of the
                    // cassandra_materialized_view entry further down, which makes this the one
                    // entry with a parent in the model. Changing either GUID without the other
                    // leaves the link pointing at no type here. The other eight entries do not set
                    // ParentExternalTypeGuid, so they keep whatever default CatalogModel gives
                    // that property.
                    ExternalTypeGuid = "c230b7c1-2f29-1f78-313e-d3461c9352ac",
                    ExternalName = "cassandra_view_query",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraViewQueryattributes,
                    ParentExternalTypeGuid = "1452e0fb-df49-2271-6670-eadd4f5c72f3",
                    ObjectTypeValue = ObjectTypeEnum.Query,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9b3d8dbc-77cd-d212-8ede-f44dafb8306b",
                    ExternalName = "cassandra_keyspace",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraKeyspaceattributes,
                    ObjectTypeValue = ObjectTypeEnum.Catalog,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "bcd1eb3c-6f64-74a5-a027-4c78f928d77b",
                    ExternalName = "cassandra_view_column",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraViewColumnattributes,
                    ObjectTypeValue = ObjectTypeEnum.ViewColumn,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "50c477ea-fdcf-d66d-8812-5178fa09ecfb",
                    ExternalName = "cassandra_query",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraQueryattributes,
                    ObjectTypeValue = ObjectTypeEnum.Query,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "3b07f716-d38d-23d2-5a8a-f5a855c51b46",
                    ExternalName = "cassandra_cluster",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraClusterattributes,
                    ObjectTypeValue = ObjectTypeEnum.PROJECT,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8dd3d6c7-e7fe-6591-88c2-00ec919f6b95",
                    ExternalName = "cassandra_index",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraIndexattributes,
                    ObjectTypeValue = ObjectTypeEnum.Index,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "6b655823-7ed8-f728-527d-784002d3ce56",
                    ExternalName = "cassandra_table",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraTableattributes,
                    ObjectTypeValue = ObjectTypeEnum.Table,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1452e0fb-df49-2271-6670-eadd4f5c72f3",
                    ExternalName = "cassandra_materialized_view",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraMaterializedViewattributes,
                    ObjectTypeValue = ObjectTypeEnum.Index,
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "304a2021-ddd6-4631-9be5-3b8a7221e35b",
                    ExternalName = "cassandra_table_column",
                    ExternalServiceType = "Cassandra",
                    IsImported = true,
                    AttributesMapping = CassandraTableColumnattributes,
                    ObjectTypeValue = ObjectTypeEnum.ViewColumn,
                },
            };
            // All nine entries set ExternalServiceType to "Cassandra" and IsImported to true. A
            // consumer that filters this result by service type or by the imported flag therefore
            // keeps or drops the whole list together, never part of it.
            return model;
        }

        /// <summary>
        /// Attribute list for cassandra_view_query. Its fourteen names match
        /// CassandraQueryattributes, the list for the plain query type, in the same order, and the
        /// capacity of 14 equals the entry count. Every list in this class carries eight shared
        /// names: description, displayName, name, owner, qualifiedName, replicatedFrom,
        /// replicatedTo and userDescription. To these this list adds query, inputs, outputs,
        /// columnMapping, status and errorMessage, giving 8 + 6 = 14. It has no comment attribute,
        /// unlike the keyspace, cluster, table, view and column lists.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraViewQueryattributes => new(14)
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "query", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_keyspace: the eight shared names plus comment, so 9 entries
        /// and a capacity of 9. The cluster and table lists carry this exact set in this exact
        /// order. The three properties share no code, so an edit meant for all three must be
        /// repeated in each. The keyspace entry maps to ObjectTypeEnum.Catalog, and no other entry
        /// in the model uses that value.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraKeyspaceattributes => new(9)
        {
            new CatalogAttributesModel { ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Every entry here, as in all lists of this class, is Optional and leaves BrivitroField
        /// empty. No attribute of this type is tied to a local field in this model.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraViewColumnattributes => new(13)
        {
            new CatalogAttributesModel { ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_query, the same 14 names in the same order as the view
        /// query list. The two are separate properties, so adding or removing a name here leaves
        /// the view query list as it is. Both query entries map to ObjectTypeEnum.Query, so these
        /// two lists decide which names a Query object may carry, depending on its external type.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraQueryattributes => new(14)
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "query", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_cluster, the type that MainObjectTypeCode selects and that
        /// maps to PROJECT. Its nine names equal the keyspace and table sets. Nothing in this list
        /// sets the cluster apart from other types; only MainObjectTypeCode and the PROJECT mapping
        /// in GetModel do.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraClusterattributes => new(9)
        {
            new CatalogAttributesModel { ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_index: exactly the eight shared names, no more, so capacity
        /// and count are both 8. It is the shortest list here and the only one with nothing beyond
        /// the shared set. The materialized view, which also maps to Index, carries two more names:
        /// comment and viewStatement.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraIndexattributes => new(8)
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_table, identical in names and order to the keyspace and
        /// cluster lists. Column-level names such as dataType, length, position and scale do not
        /// appear here. They belong to the table column list, whose entry maps to ViewColumn rather
        /// than Table.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraTableattributes => new(9)
        {
            new CatalogAttributesModel { ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_materialized_view: the keyspace set of nine plus
        /// viewStatement, so 9 + 1 = 10 entries and a capacity of 10. The entry using this list
        /// maps to ObjectTypeEnum.Index, the same value as cassandra_index. Its GUID is also the
        /// parent GUID named by the view query entry, so it is the one type in the model that
        /// another type points to.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraMaterializedViewattributes => new(10)
        {
            new CatalogAttributesModel { ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "viewStatement", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
        /// <summary>
        /// Attribute list for cassandra_table_column, with the same thirteen names in the same
        /// order as the view column list. These are the eight shared names plus comment, dataType,
        /// length, position and scale, so 8 + 5 = 13, matching the capacity. Both column entries
        /// map to ObjectTypeEnum.ViewColumn, so an object of either column type is offered the same
        /// attribute names.
        /// </summary>
        private static List<CatalogAttributesModel> CassandraTableColumnattributes => new(13)
        {
            new CatalogAttributesModel { ExternalAttribute = "comment", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "dataType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "length", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "position", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Optional},
            };
    }
}
