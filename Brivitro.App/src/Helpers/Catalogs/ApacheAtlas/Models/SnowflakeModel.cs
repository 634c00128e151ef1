/*
 * Supplies fixed import metadata for Snowflake entities kept in an Apache Atlas catalog: a
 * constant code that picks out the snowflake_database type, and a method that assembles 25 type
 * descriptions, each paired with the attribute names to read for that type. The public method
 * reaches the attribute data only through 25 private static getters, and it reads each of them
 * exactly once per call. One call therefore allocates 288 attribute models across 25 lists, plus
 * 25 type objects and the outer list. Nothing is cached or stored between calls, so the two public
 * members can be used in any order and any number of times without affecting each other.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Import map for the Snowflake object kinds held in the Apache Atlas catalog. GetModel returns
    /// one CatalogModel per Snowflake type name. Each of those carries its own list of catalog
    /// attributes, built by the private properties below. The class has no fields, so every member
    /// returns either a constant or a newly built list, and any two instances give the same result.
    /// </summary>
    internal class SnowflakeModel : ICatalogServiceModel
    {
        /// <summary>
        /// This string equals the ExternalName of the snowflake_database entry in GetModel, but the
        /// two are written out separately. Renaming that entry means changing this string too if
        /// they are to keep matching. It names one entry by its catalog type name rather than by
        /// object type. That matters because snowflake_task and snowflake_parameter_dataset also
        /// carry ObjectType.Database, so the object type alone would not single out the same entry.
        /// </summary>
        public string MainObjectTypeCode => "snowflake_database";

        /// <summary>
        /// Builds the whole import map again on every call: 25 entries, one per Snowflake type
        /// name. Every entry sets ExternalServiceType to "Snowflake" and IsImported to true. Each
        /// ExternalName and each ExternalTypeGuid occurs only once in the list. Each
        /// AttributesMapping reads one of the private properties below, which builds a new list on
        /// every read. As a result no two entries and no two calls share an attribute list or its
        /// items.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Entries are in no particular order, neither by name nor by hierarchy.
            // ObjectTypeValue is shared by many entries: 10 use Other, 3 use Database, 3 use
            // Column, and Procedure is used twice. Only ExternalName and ExternalTypeGuid
            // tell the entries apart. ParentExternalTypeGuid is set on snowflake_view_query alone,
            // where it repeats the ExternalTypeGuid of snowflake_view as a literal. If the view's
            // identifier changes, that copy has to change with it. Every other entry, the column
            // kinds included, leaves the parent unset. The snowflake_view entry comes earlier in
            // the list than its child.
            var result = new List<CatalogModel>
            {
                new CatalogModel
                {
                    // ExternalTypeGuid is the catalog's identifier for the type, and ExternalName
                    // is its type name. Both are plain literals in each entry. The only identifier
                    // written twice in this file is the snowflake_view one, reused as the parent
                    // of snowflake_view_query. The trailing comma after the last entry is valid
                    // C#, so a new entry can be appended without touching the one before it.
                    ExternalTypeGuid = "c4209801-cb4d-8671-7b39-324c36843039",
                    ExternalName = "snowflake_stage",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStageattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Structure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9c5a814f-d879-afae-3bd7-b3a5347b0b71",
                    ExternalName = "snowflake_stream_column",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStreamColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "8d9d5fae-32b8-1127-ea44-9765e3e3e473",
                    ExternalName = "snowflake_parameter",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeParameterattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "950e9986-f050-dc62-50df-548e071bbfc0",
                    ExternalName = "snowflake_schema",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeSchemaattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "1ff94f01-1367-8f76-d161-af593120ffd1",
                    ExternalName = "snowflake_view",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeViewattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "aa17c46a-364c-dfcb-43fd-594f795bb225",
                    ExternalName = "snowflake_table_column",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeTableColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "9e1d2a41-986f-57f0-e0d8-2d05a0111959",
                    ExternalName = "snowflake_unique_constraint",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeUniqueConstraintattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ffe06fcf-750b-a933-bb6c-648232824f4c",
                    ExternalName = "snowflake_view_query",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeViewQueryattributes,
                    ParentExternalTypeGuid = "1ff94f01-1367-8f76-d161-af593120ffd1",
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "731c7403-b351-b870-ae42-c6e8cd5b05e5",
                    ExternalName = "snowflake_stored_procedure_result_set",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStoredProcedureResultSetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c0b004e5-eaca-5f1c-080a-a778113da412",
                    ExternalName = "snowflake_database",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeDatabaseattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e6da7d53-2574-b0fb-808c-28c080ffba65",
                    ExternalName = "snowflake_stream",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStreamattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "ceb6aaa3-ed2b-0a39-94be-461585571110",
                    ExternalName = "snowflake_pipe",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakePipeattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Pipeline
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e83dd99f-df0e-31e8-6b9f-b62f13bfea6d",
                    ExternalName = "snowflake_task",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeTaskattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {

                    ExternalTypeGuid = "40788859-80ea-6489-fc9c-f698d6eb2773",
                    ExternalName = "snowflake_sequence",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeSequenceattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Sequence
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "c8119768-c901-8725-59d5-047d7d71b17e",
                    ExternalName = "snowflake_stored_procedure_query",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStoredProcedureQueryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "e700e9eb-9a16-b3d5-4a22-89ba609b5733",
                    ExternalName = "snowflake_query",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeQueryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0a437793-ff6c-61de-8151-509b0f7eca59",
                    ExternalName = "snowflake_stored_procedure_result_set_column",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStoredProcedureResultSetColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ResultSetColumn
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "12f13999-5a12-e2cb-da17-48f0feee5bb7",
                    ExternalName = "snowflake_stream_query",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStreamQueryattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "a1df22d0-2064-e8bf-c97e-3b3fafb15338",
                    ExternalName = "snowflake_server",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeServerattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "2901c07a-5d98-8ba7-2d74-367101fdfa95",
                    ExternalName = "snowflake_view_column",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeViewColumnattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "543ce41e-5802-f1ef-887b-3ddd7e140ba6",
                    ExternalName = "snowflake_table",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeTableattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "0246139e-a129-0d81-cc79-2ad36d5ee378",
                    ExternalName = "snowflake_parameter_dataset",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeParameterDatasetattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "639d5ff0-7f15-b11f-284e-f5cfaa4f615b",
                    ExternalName = "snowflake_foreign_key",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeForeignKeyattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Other
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "f47b79b0-eef5-140d-93ef-fb1c5911182d",
                    ExternalName = "snowflake_stored_procedure",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeStoredProcedureattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure
                },
                new CatalogModel
                {
                    ExternalTypeGuid = "d4872dc6-b6b3-b222-6ac3-01f0b857f76e",
                    ExternalName = "snowflake_function",
                    ExternalServiceType = "Snowflake",
                    IsImported = true,
                    AttributesMapping = SnowflakeFunctionattributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Function
                },
            };

            // The caller receives a list built for this call only. Adding, removing or editing
            // entries in it has no effect on what a later call returns.
            return result;
        }
        /// <summary>
        /// Attributes for snowflake_stage, whose entry is imported as ObjectType.Structure. It
        /// takes six attributes on top of the eight shared by every list: errorMessage, inputs,
        /// modifiedTime, outputs, status and type. That gives 8 + 6 = 14 entries. It is the only
        /// list that has both inputs/outputs and type.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStageattributes
        {
            // The getter has no backing field. Every read runs the initializer again and returns a
            // new list of new CatalogAttributesModel objects. The same holds for every attribute
            // property in this class, so reading one in a loop allocates on every pass.
            get
            {
                // The collection initializer calls Add for each object in source order, so the
                // positions are fixed: description 0, displayName 1, errorMessage 2, inputs 3,
                // modifiedTime 4, name 5, outputs 6, owner 7, qualifiedName 8, replicatedFrom 9,
                // replicatedTo 10, status 11, type 12, userDescription 13. The six names beyond
                // the shared eight therefore sit at 2, 3, 4, 6, 11 and 12. List<T> accepts
                // duplicates, so nothing here would reject a name typed twice. Each name appearing
                // once depends only on the literals below.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // Eight attributes appear in every list in this class: description,
                        // displayName, name, owner, qualifiedName, replicatedFrom, replicatedTo
                        // and userDescription. The lists differ only in what they add to these.
                        // Within each list the entries run in alphabetical order of
                        // ExternalAttribute, and every entry sets AttributeOrigin to ApacheAtlas.
                        // The names keep the catalog's camelCase spelling, as in qualifiedName and
                        // displayName.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stream_column: the shared eight plus dataType, isNull, length
        /// and scale, so 12 entries. The table column, view column and stored procedure result set
        /// column lists hold the same 12 names in the same order. Nothing ties the four properties
        /// together, so a change meant for every column kind has to be made in each of them.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStreamColumnattributes
        {
            // GetModel reads this getter once, for the snowflake_stream_column entry. Each read
            // allocates 13 objects: the list and its 12 attribute models. The getter is static and
            // touches no instance data, so its result does not depend on which SnowflakeModel
            // instance calls GetModel. Its body matches the table column, view column and result
            // set column getters literal for literal. A comparison of any two of those four bodies
            // should therefore show no difference.
            get
            {
                // The indexes run dataType 0, description 1, displayName 2, isNull 3, length 4,
                // name 5, owner 6, qualifiedName 7, replicatedFrom 8, replicatedTo 9, scale 10,
                // userDescription 11. The four column-specific names land at 0, 3, 4 and 10. They
                // are spread among the shared eight because the order is alphabetical rather than
                // grouped by kind. Count is 12 on every read, because nothing adds or removes an
                // item after the list is built.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // dataType heads this list because it sorts before description. The three
                        // d-names fall in the order dataType, description, displayName by their
                        // second letters a, e and i. A new name for column kinds that sorts before
                        // dataType would go above this entry to keep the order. It would also need
                        // adding to the other three column getters if the four lists are to stay
                        // alike.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isNull",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_parameter: the shared eight plus dataType, defaultValue,
        /// direction, length and scale, so 13 entries. It shares dataType, length and scale with
        /// the column lists but has no isNull. It is the only list with defaultValue and direction.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeParameterattributes
        {
            // This getter feeds the snowflake_parameter entry, which GetModel maps to
            // ObjectType.Other. A read allocates 14 objects, the list plus 13 models. It shares
            // dataType, length and scale with the column getters but is written separately from
            // them. An edit to one of those three names in a column list therefore does not reach
            // this list.
            get
            {
                // The positions are dataType 0, defaultValue 1, description 2, direction 3,
                // displayName 4, length 5, name 6, owner 7, qualifiedName 8, replicatedFrom 9,
                // replicatedTo 10, scale 11, userDescription 12. The five added names sit at 0, 1,
                // 3, 5 and 11. Starting from a column list, removing isNull and inserting
                // defaultValue and direction gives 12 - 1 + 2 = 13 entries.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // Five d-names open this list, in the order dataType, defaultValue,
                        // description, direction, displayName. dataType comes before defaultValue
                        // because a sorts before e. description comes before direction because the
                        // second letter e sorts before i. The code in this class never sorts or
                        // searches the list, so the order comes only from how the literals are
                        // written.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "defaultValue",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "direction",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_schema: only the eight shared names. The unique constraint,
        /// stored procedure result set, database, parameter dataset and foreign key lists hold
        /// exactly the same eight, so six properties build identical lists.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeSchemaattributes
        {
            // This getter serves snowflake_schema, one of the ten entries mapped to
            // ObjectType.Other. A read allocates nine objects: the list and the eight shared
            // attribute models. Five other getters build the same eight names, and none of them
            // calls this one. Each of those six entries in GetModel therefore receives its own
            // separate list.
            get
            {
                // This is the smallest list shape in the class, with a count of 8: description 0,
                // displayName 1, name 2, owner 3, qualifiedName 4, replicatedFrom 5, replicatedTo
                // 6 and userDescription 7. Every other list contains these eight plus possibly
                // more. The largest, for snowflake_task, adds eight names for a count of 16. A
                // name added here reaches only snowflake_schema, not the five entries whose lists
                // merely match this one.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description comes first because no name in this list sorts before it.
                        // The shared eight already run in alphabetical order on their own, so
                        // lists that add nothing keep exactly this sequence. Lists with additions
                        // place them between these eight rather than after userDescription.
                        // userDescription stays last in all 25 lists, because none of the added
                        // names sorts after u.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_view: the shared eight plus isSecure, modifiedTime and type, so
        /// 11 entries. isSecure occurs in no other list. The table list is this one without
        /// isSecure. This view's ExternalTypeGuid is the parent identifier named by the
        /// snowflake_view_query entry.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeViewattributes
        {
            // This getter feeds snowflake_view, the only entry mapped to ObjectType.View and the
            // type whose ExternalTypeGuid is copied into the snowflake_view_query entry. A read
            // allocates 12 objects, 11 models plus the list. The view query entry does not read
            // this getter. Parent and child share no attribute names beyond the shared eight,
            // because this list adds isSecure, modifiedTime and type while the query list adds six
            // different names.
            get
            {
                // The positions are description 0, displayName 1, isSecure 2, modifiedTime 3, name
                // 4, owner 5, qualifiedName 6, replicatedFrom 7, replicatedTo 8, type 9,
                // userDescription 10. Removing isSecure at index 2 moves every later name up by
                // one and gives the table list exactly. That list has 11 - 1 = 10 names, with
                // modifiedTime at 2 and type at 8.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description leads here as in the shared eight, because isSecure,
                        // modifiedTime and type all sort after displayName. isSecure falls between
                        // displayName and modifiedTime because i sorts before m. A name such as
                        // isNull, if it were added for views, would sort before isSecure because n
                        // comes before s.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isSecure",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_table_column, 12 entries, identical to the other three column
        /// lists: the shared eight plus dataType, isNull, length and scale. Its entry maps to
        /// ObjectType.Column, as the snowflake_view_column entry does.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeTableColumnattributes
        {
            // This getter feeds snowflake_table_column, one of the three entries mapped to
            // ObjectType.Column. A read allocates 13 objects. The snowflake_table entry does not
            // draw on this getter and shares none of its added names. The table list brings
            // modifiedTime and type, while this list brings dataType, isNull, length and scale.
            get
            {
                // The layout is the same as the stream column list: dataType 0, description 1,
                // displayName 2, isNull 3, length 4, name 5, owner 6, qualifiedName 7,
                // replicatedFrom 8, replicatedTo 9, scale 10, userDescription 11. The four column
                // getters are written out separately, so an edit here can make them drift apart. A
                // quick check after an edit is that all four still have Count 12 and the same name
                // at each index.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // dataType sorts before description, so a column-specific name takes index
                        // 0 even though most of the list is the shared eight. isNull and length
                        // follow displayName directly, and scale follows replicatedTo. The column
                        // additions are therefore spread through the list rather than grouped
                        // together.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isNull",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_unique_constraint: only the shared eight, the same as the
        /// schema, database and foreign key lists.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeUniqueConstraintattributes
        {
            // Only the snowflake_unique_constraint entry uses this getter, and that entry maps to
            // ObjectType.Other. A read allocates nine objects. The list holds no
            // constraint-specific attribute. Its content is interchangeable with the schema,
            // database, result set, parameter dataset and foreign key getters, but the entry still
            // receives a list that no other entry holds.
            get
            {
                // The count is 8, with the same indexes as the schema list, description 0 through
                // userDescription 7. The foreign key list is identical, so the two constraint
                // kinds in GetModel request the same attribute names while remaining separate
                // entries with distinct type identifiers. Giving one of them an extra name means
                // editing only this getter or only the foreign key getter.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // This list has no additions, so description sits at index 0 and each
                        // following name keeps the index it has in every other eight-name list.
                        // Adding a name that sorts before description, such as one starting with
                        // c, would move every existing entry down by one place.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_view_query, the one kind given a parent type (snowflake_view).
        /// It takes the shared eight plus columnMapping, errorMessage, inputs, outputs, query and
        /// status, so 8 + 6 = 14 entries. The stored procedure query, query and stream query lists
        /// are identical to it. columnMapping and query occur only in these four lists.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeViewQueryattributes
        {
            // The snowflake_view_query entry reads this getter, and it is the only entry in
            // GetModel that also sets ParentExternalTypeGuid. A read allocates 15 objects, the
            // list and 14 models. The body matches the stored procedure query, query and stream
            // query getters literal for literal. Those four entries differ only in the values
            // GetModel gives them, not in their attribute lists.
            get
            {
                // The positions are columnMapping 0, description 1, displayName 2, errorMessage 3,
                // inputs 4, name 5, outputs 6, owner 7, qualifiedName 8, query 9, replicatedFrom
                // 10, replicatedTo 11, status 12, userDescription 13. The six added names fill
                // indexes 0, 3, 4, 6, 9 and 12. Dropping columnMapping and query leaves 14 - 2 =
                // 12 names, which is exactly the function list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // columnMapping comes first because c sorts before d, and in the query
                        // lists it is the only name ahead of description. query sits between
                        // qualifiedName and replicatedFrom, because qua sorts before que and que
                        // sorts before r. That is why it appears further down at index 9.
                        ExternalAttribute = "columnMapping",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "query",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stored_procedure_result_set: only the shared eight. Its entry
        /// is mapped to ObjectType.Procedure. The columns of a result set come from a separate
        /// entry mapped to ObjectType.ResultSetColumn.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStoredProcedureResultSetattributes
        {
            // This getter feeds snowflake_stored_procedure_result_set and allocates nine objects
            // per read. That entry and the stored procedure entry both map to
            // ObjectType.Procedure, yet their getters differ. This list has none of the five names
            // the stored procedure list adds: errorMessage, inputs, modifiedTime, outputs and
            // status.
            get
            {
                // The count is 8, with indexes description 0 to userDescription 7. The result set
                // column list has 12 names, so a result set and its columns use different
                // attribute sets. Only the shared eight are common to both.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description sits at 0 again. Because the result set and the stored
                        // procedure share an object type but not an attribute list, grouping the
                        // entries by ObjectTypeValue gives two Procedure entries with 8 and 13
                        // attributes respectively.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_database, the entry that MainObjectTypeCode names. It takes
        /// only the shared eight, the same as the schema list.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeDatabaseattributes
        {
            // GetModel reads this getter once per call, for snowflake_database, and each read
            // allocates nine objects. MainObjectTypeCode singles out this type, but its list is
            // not special in content. It has the fewest names of any list, eight, a count shared
            // with five other lists.
            get
            {
                // The count is 8: description 0, displayName 1, name 2, owner 3, qualifiedName 4,
                // replicatedFrom 5, replicatedTo 6, userDescription 7. The task and parameter
                // dataset entries share ObjectType.Database with this one but read other getters,
                // which hold 16 and 8 names respectively.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // With no additions, the first entry is description. Editing this list
                        // changes only the snowflake_database entry. The schema list starts and
                        // continues the same way, but it is built by a separate getter and stays
                        // unaffected.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stream: the shared eight plus mode, modifiedTime, stale and
        /// type, so 12 entries. stale is spelled with an l and is a separate name from the task
        /// list's state. mode and stale occur in no other list.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStreamattributes
        {
            // This getter feeds snowflake_stream, which is mapped to ObjectType.Other. A read
            // allocates 13 objects. The snowflake_stream_column and snowflake_stream_query entries
            // draw on their own getters. GetModel sets no parent on either of them, so nothing in
            // this class ties a stream to those entries.
            get
            {
                // The positions are description 0, displayName 1, mode 2, modifiedTime 3, name 4,
                // owner 5, qualifiedName 6, replicatedFrom 7, replicatedTo 8, stale 9, type 10,
                // userDescription 11. The added names sit at 2, 3, 9 and 10. Removing mode and
                // stale leaves 12 - 2 = 10 names, which is exactly the table list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description leads because mode, modifiedTime, stale and type all sort
                        // after it. mode comes before modifiedTime because, after the common mod,
                        // e sorts before i. stale lands between replicatedTo and type, since s
                        // falls between r and t.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "mode",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "stale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_pipe, whose entry is the only one mapped to
        /// ObjectType.Pipeline. It takes the shared eight plus errorMessage, inputs, modifiedTime,
        /// outputs and status, so 13 entries. The stored procedure list holds the same 13 names,
        /// and the function list is these without modifiedTime.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakePipeattributes
        {
            // This getter serves snowflake_pipe and allocates 14 objects per read. Its 13 names
            // match the stored procedure getter in content and order. The two entries map to
            // different object types, Pipeline and Procedure, so matching attribute lists do not
            // make the entries alike in other fields.
            get
            {
                // The positions are description 0, displayName 1, errorMessage 2, inputs 3,
                // modifiedTime 4, name 5, outputs 6, owner 7, qualifiedName 8, replicatedFrom 9,
                // replicatedTo 10, status 11, userDescription 12. The additions sit at 2, 3, 4, 6
                // and 11. Inserting type at index 12 would reproduce the 14-name stage list, which
                // holds these names plus type.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description comes first. errorMessage and inputs follow displayName
                        // directly, because e and i sort between d and m. Further down, outputs
                        // comes before owner because u sorts before w, which places it between
                        // name and owner.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_task, the longest list at 16 entries. It takes the shared eight
        /// plus condition, errorMessage, inputs, modifiedTime, outputs, schedule, state and status.
        /// state and status are two distinct attributes, and both are kept. condition and schedule
        /// occur in no other list.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeTaskattributes
        {
            // This getter feeds snowflake_task, which GetModel maps to ObjectType.Database rather
            // than Other. A read allocates 17 objects, more than any other getter. Of its 16
            // names, 13 match the pipe list. condition, schedule and state are the three names
            // beyond those.
            get
            {
                // The positions are condition 0, description 1, displayName 2, errorMessage 3,
                // inputs 4, modifiedTime 5, name 6, outputs 7, owner 8, qualifiedName 9,
                // replicatedFrom 10, replicatedTo 11, schedule 12, state 13, status 14,
                // userDescription 15. The additions fill 0, 3, 4, 5, 7, 12, 13 and 14, which is
                // eight of the 16 slots, half the list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // condition sorts before description because c comes before d, so it takes
                        // index 0, as columnMapping does in the query lists. Near the end,
                        // schedule, state and status run in that order. sc sorts before st, and
                        // state comes before status because, after the common stat, e sorts before
                        // u.
                        ExternalAttribute = "condition",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "schedule",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "state",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_sequence: the shared eight plus dataType, incrementValue,
        /// length, scale and startValue, so 13 entries. It has dataType, length and scale like the
        /// column lists but no isNull. incrementValue and startValue occur only here.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeSequenceattributes
        {
            // This getter feeds snowflake_sequence, the only entry mapped to ObjectType.Sequence.
            // A read allocates 14 objects. The list shares dataType, length and scale with the
            // parameter and column lists, but writes them out itself. Renaming one of those three
            // in another getter leaves this list unchanged.
            get
            {
                // The positions are dataType 0, description 1, displayName 2, incrementValue 3,
                // length 4, name 5, owner 6, qualifiedName 7, replicatedFrom 8, replicatedTo 9,
                // scale 10, startValue 11, userDescription 12. Replacing incrementValue with
                // isNull and deleting startValue gives a column list of 13 - 2 + 1 = 12 names, in
                // the same order those lists use.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // dataType opens this list, as in the column getters. incrementValue sits
                        // between displayName and length, and startValue between scale and
                        // userDescription. Both follow the alphabetical rule, which is why the two
                        // sequence-only names are not next to each other.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "incrementValue",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "startValue",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stored_procedure_query, 14 entries, name for name the same as
        /// the view query list. Its entry still sets no ParentExternalTypeGuid. Matching contents
        /// here say nothing about a parent link, which only the view query entry has.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStoredProcedureQueryattributes
        {
            // This getter feeds snowflake_stored_procedure_query, which is mapped to
            // ObjectType.Other. A read allocates 15 objects. The stored procedure entry reads
            // SnowflakeStoredProcedureattributes, which lacks columnMapping and query but has
            // modifiedTime. The two lists share 12 names: the shared eight plus errorMessage,
            // inputs, outputs and status.
            get
            {
                // The positions are the same as the view query list, columnMapping 0 through
                // userDescription 13. Compared with the stored procedure list, this one adds
                // columnMapping at 0 and query at 9 and has no modifiedTime, giving 13 - 1 + 2 =
                // 14.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // columnMapping comes first, for the same alphabetical reason as in the
                        // other query lists. If a name were added to one query getter only, the
                        // four query lists would stop being identical. modifiedTime, for example,
                        // would belong between inputs and name.
                        ExternalAttribute = "columnMapping",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "query",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_query, 14 entries, the same as the other three query lists: the
        /// shared eight plus columnMapping, errorMessage, inputs, outputs, query and status.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeQueryattributes
        {
            // This getter feeds snowflake_query, a query kind mapped to ObjectType.Other with no
            // parent set in GetModel. A read allocates 15 objects: 14 attribute models plus the
            // list itself. The getter is the third of four with this exact body.
            get
            {
                // The indexes are columnMapping 0, description 1, displayName 2, errorMessage 3,
                // inputs 4, name 5, outputs 6, owner 7, qualifiedName 8, query 9, replicatedFrom
                // 10, replicatedTo 11, status 12, userDescription 13. Four getters build this same
                // list, so each GetModel call allocates 4 × 14 = 56 query attribute models in
                // total.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // columnMapping heads the list. Of the 288 attribute models one GetModel
                        // call produces, the four query lists make up 56, the largest group of
                        // identical getters by model count. The four column lists and the six
                        // eight-name lists each come to 48.
                        ExternalAttribute = "columnMapping",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "query",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stored_procedure_result_set_column, 12 entries, the same as the
        /// other column lists. Its entry is the only one mapped to ObjectType.ResultSetColumn
        /// rather than ObjectType.Column.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStoredProcedureResultSetColumnattributes
        {
            // This getter serves snowflake_stored_procedure_result_set_column and allocates 13
            // objects per read. Its entry's object type differs from the other three column
            // entries, but its attribute list does not. dataType, isNull, length and scale are
            // requested here exactly as for table, view and stream columns.
            get
            {
                // The count is 12, with the same indexes as the other column lists: dataType 0,
                // isNull 3, length 4, scale 10, and the shared eight in the remaining slots. Four
                // column getters at 12 names each make 48 models per GetModel call.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // dataType comes first. An attribute wanted only for result set columns
                        // would go into this getter alone. Every name now here also appears in the
                        // three other column getters, so none of these literals is specific to
                        // result sets.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isNull",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stream_query, 14 entries, the same as the other three query
        /// lists. It shares nothing beyond the eight common names with the snowflake_stream list.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStreamQueryattributes
        {
            // This getter feeds snowflake_stream_query, which is mapped to ObjectType.Other. A
            // read allocates 15 objects. Its overlap with the 12-name snowflake_stream list is
            // exactly the shared eight. mode, modifiedTime, stale and type appear only there, and
            // the six query additions appear only here.
            get
            {
                // The positions match the other query lists, columnMapping 0 to userDescription
                // 13. The names here that the stream list lacks number 14 - 8 = 6. The stream
                // names missing here number 12 - 8 = 4.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // columnMapping comes first, as in the three sibling query lists. The
                        // other 13 names follow in the same alphabetical sequence, ending with
                        // status at 12 and userDescription at 13.
                        ExternalAttribute = "columnMapping",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "query",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_server: the shared eight plus additionalHosts, so 9 entries.
        /// additionalHosts occurs only here, and it sorts first alphabetically.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeServerattributes
        {
            // This getter feeds snowflake_server, which is mapped to ObjectType.Other. A read
            // allocates ten objects. With 9 names it is the only list whose size falls between the
            // eight-name lists and the ten-name table list.
            get
            {
                // The positions are additionalHosts 0, description 1, displayName 2, name 3, owner
                // 4, qualifiedName 5, replicatedFrom 6, replicatedTo 7, userDescription 8. Every
                // shared name sits one index lower down than in the eight-name lists, because the
                // single addition comes ahead of them.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // additionalHosts is the only name starting with a anywhere in the class,
                        // so it sorts first in any list that holds it. Its place at index 0
                        // follows from a preceding d.
                        ExternalAttribute = "additionalHosts",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_view_column, 12 entries, the same as the other three column
        /// lists. It takes none of the view list's own additions (isSecure, modifiedTime, type).
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeViewColumnattributes
        {
            // This getter feeds snowflake_view_column, which is mapped to ObjectType.Column. A
            // read allocates 13 objects, 12 of them attribute models. The list shares only the
            // eight common names with the 11-name view list. That leaves 12 - 8 = 4 names specific
            // to columns and 11 - 8 = 3 specific to views.
            get
            {
                // The indexes match the other column lists: dataType 0, description 1, displayName
                // 2, isNull 3, length 4, name 5, owner 6, qualifiedName 7, replicatedFrom 8,
                // replicatedTo 9, scale 10, userDescription 11. Changing any of them here leaves
                // the table, stream and result set column lists as they are.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // dataType comes first. Of the 31 distinct attribute names in this class,
                        // this list uses 12. dataType, length and scale also occur in the
                        // parameter and sequence lists, but isNull occurs only in the four column
                        // lists.
                        ExternalAttribute = "dataType",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "isNull",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "length",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "scale",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_table: the shared eight plus modifiedTime and type, so 10
        /// entries. Adding isSecure to this set gives the view list.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeTableattributes
        {
            // This getter feeds snowflake_table, the only entry mapped to ObjectType.Table. A read
            // allocates 11 objects. No column names such as dataType appear here. Those names
            // belong to the separate column getters.
            get
            {
                // The positions are description 0, displayName 1, modifiedTime 2, name 3, owner 4,
                // qualifiedName 5, replicatedFrom 6, replicatedTo 7, type 8, userDescription 9.
                // The two additions sit at 2 and 8. modifiedTime also occurs in the stage, view,
                // stream, pipe, task and stored procedure lists, and type in the stage, view and
                // stream lists.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description comes first, because neither addition sorts before it.
                        // Inserting isSecure at index 2 would push modifiedTime to 3 and type to
                        // 9, which gives the view list's exact positions.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "type",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_parameter_dataset: only the shared eight. Its entry is one of
        /// the three mapped to ObjectType.Database.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeParameterDatasetattributes
        {
            // This getter feeds snowflake_parameter_dataset and allocates nine objects per read.
            // None of the parameter list's additions (dataType, defaultValue, direction, length,
            // scale) appear here. The dataset and the parameter therefore share only the eight
            // common names.
            get
            {
                // The count is 8, with indexes description 0 to userDescription 7. Of the three
                // Database entries, this list and the database list have 8 names each and the task
                // list has 16. ObjectType.Database therefore covers lists of two different sizes.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description sits at 0. Each getter builds its own literals, so a change
                        // to the database list would not carry over here, even though the two
                        // match now.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_foreign_key: only the shared eight, the same as the unique
        /// constraint list.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeForeignKeyattributes
        {
            // This getter feeds snowflake_foreign_key, which is mapped to ObjectType.Other, and
            // allocates nine objects per read. It is the last of six getters that build only the
            // eight shared names. Together those six contribute 6 × 8 = 48 models to each GetModel
            // call.
            get
            {
                // The count is 8, with indexes description 0 to userDescription 7. No name in this
                // list is specific to foreign keys. Only the eight common names are requested for
                // them.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description comes first. A name that should separate foreign keys from
                        // unique constraints would go into this getter only. As the code stands,
                        // the two have identical attribute lists and differ only in type name and
                        // identifier in GetModel.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_stored_procedure: the shared eight plus errorMessage, inputs,
        /// modifiedTime, outputs and status, so 13 entries, the same as the pipe list. Its entry
        /// and the result set entry are both mapped to ObjectType.Procedure.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeStoredProcedureattributes
        {
            // This getter feeds snowflake_stored_procedure and allocates 14 objects per read. The
            // parameter-list names, such as direction and defaultValue, do not appear in it.
            // snowflake_parameter is a separate entry with its own getter.
            get
            {
                // The positions match the pipe list: description 0, displayName 1, errorMessage 2,
                // inputs 3, modifiedTime 4, name 5, outputs 6, owner 7, qualifiedName 8,
                // replicatedFrom 9, replicatedTo 10, status 11, userDescription 12. Removing
                // modifiedTime at 4 moves the rest up one and gives the 12-name function list.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description comes first. This list shares errorMessage, inputs, outputs
                        // and status with every query list and with the function list.
                        // modifiedTime is the one addition that sets it apart from those.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "modifiedTime",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }

        /// <summary>
        /// Attributes for snowflake_function: the shared eight plus errorMessage, inputs, outputs
        /// and status, so 12 entries. That is the stored procedure list without modifiedTime, or
        /// the query lists without columnMapping and query.
        /// </summary>
        private static List<CatalogAttributesModel> SnowflakeFunctionattributes
        {
            // This getter feeds snowflake_function, the only entry mapped to ObjectType.Function
            // and the last entry in GetModel. A read allocates 13 objects. It is the final getter
            // GetModel reads, which brings the per-call total to 288 attribute models.
            get
            {
                // The positions are description 0, displayName 1, errorMessage 2, inputs 3, name
                // 4, outputs 5, owner 6, qualifiedName 7, replicatedFrom 8, replicatedTo 9, status
                // 10, userDescription 11. The four additions sit at 2, 3, 5 and 10.
                return new List<CatalogAttributesModel>
                {
                    new CatalogAttributesModel
                    {
                        // description comes first. errorMessage, inputs, outputs and status occur
                        // together in nine lists: stage, pipe, task, stored procedure, function
                        // and the four query lists. None of these four names appears in any list
                        // without the other three.
                        ExternalAttribute = "description",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "displayName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "errorMessage",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "inputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "name",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "outputs",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "owner",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "qualifiedName",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedFrom",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "replicatedTo",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "status",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                    new CatalogAttributesModel
                    {
                        ExternalAttribute = "userDescription",
                        BrivitroField = "",
                        AttributeOrigin = CatalogAttributeOriginEnum.ApacheAtlas
                    },
                };
            }
        }
    }
}
