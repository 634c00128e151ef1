/*
 * Holds a fixed table of 25 Oracle entity types, each tying an external type name and GUID to a
 * SharedObjectTypeEnum value, an import flag and a list of attribute rows. GetModel builds that
 * table and, while doing so, reads one private static mapping property per entry, so every call
 * produces new CatalogModel and CatalogAttributesModel objects and no state is shared between
 * calls. Each mapping property is used by exactly one entry. Each attribute row pairs an external
 * attribute name with a BrivitroField target, and an empty target keeps the row listed without
 * naming a field. Every row in every list has AttributeOrigin set to AttributeType.
 */
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using CatalogConnectorEnum = Brivitro.Model.Enums.CatalogAttributeOrigin.CatalogAttributeOriginEnum;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models;

/// <summary>
/// The class has no fields, constructor or mutable state. Every member is either a constant
/// expression or a member that builds new objects when read. Two instances, or one instance read
/// twice, therefore yield equal but separate data, and nothing needs to be initialised or called in
/// a particular order before GetModel. It implements ICatalogServiceModel through the two public
/// members, MainObjectTypeCode and GetModel. The remaining members are private static mapping
/// properties that exist only to fill AttributesMapping on the entries.
/// </summary>
internal class OracleModel : ICatalogServiceModel
{
    /// <summary>
    /// This string equals the ExternalName of the GetModel entry whose ObjectTypeValue is Database;
    /// it does not equal that entry's ExternalTypeGuid. The two values are written separately and
    /// nothing ties them together. If that entry's ExternalName is renamed without the same change
    /// here, a name match between them fails. Edit both in one change. No other entry has the name
    /// oracle_server, so a match by ExternalName yields at most one entry.
    /// </summary>
    public string MainObjectTypeCode => "oracle_server";

    /// <summary>
    /// The collection expression builds a new list on every call. A caller can therefore reorder or
    /// edit the result without affecting later callers. ExternalTypeGuid is the identifying key.
    /// ObjectTypeValue is not unique: Column is used by foreign key, parameter, index, view column,
    /// result set column and table column, and Schema by schema, synonym, type and type attribute. Any lookup from
    /// ObjectTypeValue back to an entry can return more than one match. IsImported is false for
    /// oracle_schema, oracle_synonym, oracle_type, oracle_type_attribute and oracle_synonym_source,
    /// and true for all the others.
    /// </summary>
    public List<CatalogModel> GetModel() =>
        [
            new() {
                // The entries are not sorted by name or type. All 25 ExternalTypeGuid values are
                // distinct, so a lookup by GUID finds at most one entry. Only oracle_view_query
                // sets ParentExternalTypeGuid, and it repeats this exact GUID, which makes
                // oracle_view its parent. If this string changes, that reference must change with
                // it, or the link points at no entry. oracle_query also maps to ViewQuery but sets
                // no parent. Every entry sets ExternalServiceType to "Oracle".
                ExternalTypeGuid = "ec2f6194-0176-b32e-d6df-c2166fed85b5",
                ExternalName = "oracle_view",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleViewAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
            },
            
            new() { 
                ExternalTypeGuid = "89da2bdf-f5e6-740d-92fc-5fedd21ab2e8",
                ExternalName = "oracle_function",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleFunctionAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UDF
            },
                
            new() {
                ExternalTypeGuid = "189f72bf-ab45-1902-be4e-b30d81a66b14",
                ExternalName = "oracle_view_query",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleViewQueryAttributes,
                ParentExternalTypeGuid = "ec2f6194-0176-b32e-d6df-c2166fed85b5",
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ViewQuery
            },

            new() {
                ExternalTypeGuid = "7dcdcb2f-862c-7c82-39ee-facdf222b336",
                ExternalName = "oracle_package",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OraclePackageAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Package
            },
            
            new() {
                ExternalTypeGuid = "568947d4-e614-5c6b-2b29-582cf18ea2cb",
                ExternalName = "oracle_trigger",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleTriggerAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Trigger
            },
            
            new() {
                ExternalTypeGuid = "deceb967-72e9-7f22-2f39-542491f6609d",
                ExternalName = "oracle_parameter_dataset",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleParameterDatasetAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ProcedureParameterDataset
            },
            
            new() {
                ExternalTypeGuid = "ee9b1d6b-8c04-4efd-acb8-78735e5a4c87",
                ExternalName = "oracle_schema",
                IsImported = false,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleSchemaAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            },

            new() {
                ExternalTypeGuid = "46d9add3-ad6e-f9bc-6b81-91eaa43a8b37",
                ExternalName = "oracle_stored_procedure_result_set",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleStoredProcedureResultSetAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedureResultSet
            },

            new() {
                ExternalTypeGuid = "f473ee27-393a-a062-dc22-be9dc12a8178",
                ExternalName = "oracle_synonym",
                IsImported = false,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleSynonymAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            },

            new() {
                ExternalTypeGuid = "a902a5d8-2b1d-823f-ec17-73144e3ae872",
                ExternalName = "oracle_table",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleTableAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
            },

            new() {
                ExternalTypeGuid = "97684683-f350-5568-566c-55b99828ffa0",
                ExternalName = "oracle_type",
                IsImported = false,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleTypeAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            },

            new() {
                ExternalTypeGuid = "abe703e3-1974-db1b-dea9-d0c3514177cf",
                ExternalName = "oracle_stored_procedure_result_set_column",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleStoredProcedureResultSetColumnAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },

            new() {
                ExternalTypeGuid = "907828d2-1ee2-7e49-75f9-10a4a5acdc2c",
                ExternalName = "oracle_type_attribute",
                IsImported = false,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleTypeAttributeAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
            },

            new() {
                ExternalTypeGuid = "cd097d85-0054-5adc-5aeb-d277c51278e4",
                ExternalName = "oracle_foreign_key",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleForeignKeyAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },

            new() {
                ExternalTypeGuid = "4fea6232-2d58-e17a-0522-15d8c94c1e54",
                ExternalName = "oracle_server",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleServerAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database
            },

            new() {
                ExternalTypeGuid = "5ffa4565-74f2-f2d0-32bb-48d774a8a712",
                ExternalName = "oracle_synonym_source",
                IsImported = false,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleSynonymSourceAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SynonymSource
            },

            new() {
                ExternalTypeGuid = "4b842155-98b1-a301-3739-146d928e6a33",
                ExternalName = "oracle_query",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleQueryAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ViewQuery
            },

            new() {
                ExternalTypeGuid = "b9e4509d-35fb-a8f7-9eb3-1ce03bda586d",
                ExternalName = "oracle_parameter",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleParameterAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },

            new() {
                ExternalTypeGuid = "a6cf0308-1ee9-1b20-024b-ffc8f98c0d4f",
                ExternalName = "oracle_index",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleIndexAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },

            new() {
                ExternalTypeGuid = "f6965233-08f2-5896-4ae9-37ae2d1b1277",
                ExternalName = "oracle_stored_procedure_query",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleStoredProcedureQueryAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedureQuery
            },

            new() {
                ExternalTypeGuid = "1ee40ab7-7bf3-7bf0-7973-87dd631be7d4",
                ExternalName = "oracle_sequence",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleSequenceAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SequenceColumn
            },

            new() {
                ExternalTypeGuid = "3ec470cf-f920-5f03-1c3e-8b65306b73ce",
                ExternalName = "oracle_view_column",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleViewColumnAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            },

            new() {
                ExternalTypeGuid = "eefc1c3e-e864-3f5a-ae3d-47bb2780f3b0",
                ExternalName = "oracle_stored_procedure",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleStoredProcedureAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure
            },

            new() {
                ExternalTypeGuid = "2d17b5cc-5600-34ad-839f-ee98221571ef",
                ExternalName = "oracle_unique_constraint",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleUniqueConstraintAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.UniqueKey
            },

            new() {
                ExternalTypeGuid = "c6f20e49-a4d9-75da-8bcc-b44cae77ab5c",
                ExternalName = "oracle_table_column",
                IsImported = true,
                ExternalServiceType = "Oracle",
                AttributesMapping = OracleTableColumnAttributes,
                ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
            }
        ];

    /// <summary>
    /// Each of these mapping properties is expression-bodied, so every read returns a freshly built
    /// list. Changing the returned list does not change what the next reader sees. Only description
    /// (to Description) and displayName (to Title) carry a target field name in this set. The other
    /// rows list catalog attributes with an empty BrivitroField.
    /// </summary>
    private static List<CatalogAttributesModel> OracleViewAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has twelve rows. Only description→Description and displayName→Title name a target.
    /// The routine-specific rows errorMessage, inputs, outputs and status are listed with empty
    /// targets, next to the common rows. OracleStoredProcedureAttributes repeats this list and adds
    /// modifiedTime. The two properties build separate lists, so a change meant for both functions
    /// and stored procedures must be made in both places. Only the oracle_function entry uses this
    /// list, and that entry maps to ObjectType.UDF.
    /// </summary>
    private static List<CatalogAttributesModel> OracleFunctionAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has fourteen rows and matches OracleQueryAttributes and
    /// OracleStoredProcedureQueryAttributes row for row. Besides Description and Title,
    /// query→Definition is the only named target. A lookup of "query" in this list yields
    /// "Definition", while a lookup of "columnMapping" yields an empty BrivitroField. Only the
    /// oracle_view_query entry uses this list, and it is the one entry that carries a parent GUID.
    /// The three copies are independent lists, so a change to one leaves the other two as they are.
    /// </summary>
    private static List<CatalogAttributesModel> OracleViewQueryAttributes => new()
    {
        new() { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has eight rows: description→Description, displayName→Title, and name, owner,
    /// qualifiedName, replicatedFrom, replicatedTo and userDescription with empty targets. Nine
    /// properties build this same set: package, trigger, parameter dataset, schema, stored
    /// procedure result set, synonym, foreign key, server and unique constraint. Each is written
    /// out separately, so a row added here reaches the package entry only. The rows are kept in
    /// alphabetical order of ExternalAttribute, as in every other list.
    /// </summary>
    private static List<CatalogAttributesModel> OraclePackageAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the same eight rows as OraclePackageAttributes. The oracle_trigger entry
    /// that uses it maps to ObjectType.Trigger and is flagged for import. A lookup of "owner" here
    /// yields an empty BrivitroField, so only the description and title values have a named target
    /// for triggers.
    /// </summary>
    private static List<CatalogAttributesModel> OracleTriggerAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// Despite the parameter-related entry it serves, this list has none of the rows of
    /// OracleParameterAttributes. There is no dataType, defaultValue, length or direction row, only
    /// the common eight rows. It belongs to the oracle_parameter_dataset entry, which maps to
    /// ProcedureParameterDataset. The individual oracle_parameter entries, which map to Column, get
    /// their type and length targets from their own list.
    /// </summary>
    private static List<CatalogAttributesModel> OracleParameterDatasetAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the common eight rows. Its entry, oracle_schema, has IsImported set to
    /// false, yet the mapping is still given in full. ObjectType.Schema is shared by four entries
    /// whose lists differ in size: eight rows here and for oracle_synonym, nine for oracle_type and
    /// twelve for oracle_type_attribute. Selecting a mapping by ObjectTypeValue alone therefore
    /// cannot tell these apart; the ExternalTypeGuid does.
    /// </summary>
    private static List<CatalogAttributesModel> OracleSchemaAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the common eight rows for the result set itself, which maps to
    /// StoredProcedureResultSet. The column-level rows, such as dataType→Datatype and
    /// isNull→Nullable, live only in OracleStoredProcedureResultSetColumnAttributes, which is used
    /// by the separate result-set-column entry. That entry maps to Column.
    /// </summary>
    private static List<CatalogAttributesModel> OracleStoredProcedureResultSetAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the common eight rows and is identical to OracleSchemaAttributes. The
    /// oracle_synonym entry that uses it also maps to ObjectType.Schema and is not imported.
    /// Because the two lists are built independently, a difference introduced in one would make
    /// entries that share ObjectTypeValue Schema diverge further in their mappings.
    /// </summary>
    private static List<CatalogAttributesModel> OracleSynonymAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has nine rows: the common eight plus modifiedTime, which has an empty target.
    /// OracleViewAttributes and OracleTypeAttributes hold the same nine rows. Unlike the column
    /// lists, it has no dataType, isNull or length row, so at table level only
    /// description→Description and displayName→Title name a target. The oracle_table entry maps to
    /// ObjectType.Table and is imported.
    /// </summary>
    private static List<CatalogAttributesModel> OracleTableAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the same nine rows as OracleTableAttributes, including modifiedTime. Its
    /// entry, oracle_type, maps to ObjectType.Schema rather than a type-specific value and has
    /// IsImported set to false. The rows are still listed in full, so flipping that flag later
    /// would need no change here.
    /// </summary>
    private static List<CatalogAttributesModel> OracleTypeAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has twelve rows. Five name a target: dataType→Datatype, description→Description,
    /// displayName→Title, isNull→Nullable and length→DataLength. The scale row is listed with an
    /// empty target, so a scale value has no named field while length does. For example, looking up
    /// "length" yields "DataLength", but looking up "scale" yields "".
    /// OracleTypeAttributeAttributes, OracleViewColumnAttributes and OracleTableColumnAttributes
    /// hold the same twelve rows as separate lists.
    /// </summary>
    private static List<CatalogAttributesModel> OracleStoredProcedureResultSetColumnAttributes => new()
    {
        new() { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the same twelve column-shaped rows as the table and view column lists, with
    /// Datatype, Nullable and DataLength targets. Its entry, oracle_type_attribute, nevertheless
    /// maps to ObjectType.Schema and is not imported. Code that decides by ObjectTypeValue would
    /// therefore treat these rows differently from the identical rows on Column entries.
    /// </summary>
    private static List<CatalogAttributesModel> OracleTypeAttributeAttributes => new()
    {
        new() { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds only the common eight rows, with no dataType, isNull or length row. The
    /// oracle_foreign_key entry still maps to ObjectType.Column. Unlike the table, view and
    /// result-set column entries, it names no Datatype, Nullable or DataLength target. Column-typed
    /// entries therefore differ in which fields their mappings can fill.
    /// </summary>
    private static List<CatalogAttributesModel> OracleForeignKeyAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the common eight rows. It belongs to the oracle_server entry, the only entry
    /// mapped to ObjectType.Database, whose ExternalName equals MainObjectTypeCode. The list has no
    /// modifiedTime row, unlike those for tables, views, types and stored procedures.
    /// </summary>
    private static List<CatalogAttributesModel> OracleServerAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This is the only empty mapping. The oracle_synonym_source entry therefore gets a list with
    /// zero rows rather than null, so iterating over its AttributesMapping does nothing and needs
    /// no null check. The entry also has IsImported set to false and is the only one mapped to
    /// SynonymSource.
    /// </summary>
    private static List<CatalogAttributesModel> OracleSynonymSourceAttributes => new();

    /// <summary>
    /// This list holds the same fourteen rows as OracleViewQueryAttributes, including
    /// query→Definition. Its entry, oracle_query, also maps to ObjectType.ViewQuery but has no
    /// ParentExternalTypeGuid. The two ViewQuery entries therefore match in mapping and object type
    /// and differ only in name, GUID and parent link.
    /// </summary>
    private static List<CatalogAttributesModel> OracleQueryAttributes => new()
    {
        new() { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has thirteen rows. Five name a target: dataType→Datatype,
    /// defaultValue→DefaultValue, description→Description, displayName→Title and length→DataLength.
    /// It is the only list in this class with a DefaultValue target. The direction and scale rows
    /// are listed with empty targets, and there is no isNull row, so Nullable is never named for
    /// parameters. For example, looking up "direction" yields "".
    /// </summary>
    private static List<CatalogAttributesModel> OracleParameterAttributes => new()
    {
        new() { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "defaultValue", BrivitroField = "DefaultValue", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "direction", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has ten rows: the common eight plus isUnique and type, both with empty targets.
    /// Only description→Description and displayName→Title name a field. Its entry, oracle_index,
    /// maps to ObjectType.Column, like the foreign key and parameter entries, even though this list
    /// has none of the column data rows.
    /// </summary>
    private static List<CatalogAttributesModel> OracleIndexAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "isUnique", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the same fourteen rows as the two query lists, with query→Definition as the
    /// one target beyond Description and Title. Its entry maps to StoredProcedureQuery rather than
    /// ViewQuery, so the object type, not the mapping, is what sets stored procedure queries apart
    /// from view queries.
    /// </summary>
    private static List<CatalogAttributesModel> OracleStoredProcedureQueryAttributes => new()
    {
        new() { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This is the longest list, with seventeen rows. Four name a target: dataType→Datatype,
    /// description→Description, displayName→Title and length→DataLength. The sequence-specific rows
    /// cache, cycle, increment, maximum, minimum and start, along with scale, are listed with empty
    /// targets. For example, looking up "increment" yields "". There is no isNull row. The
    /// oracle_sequence entry maps to ObjectType.SequenceColumn.
    /// </summary>
    private static List<CatalogAttributesModel> OracleSequenceAttributes => new()
    {
        new() { ExternalAttribute = "cache", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "cycle", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "increment", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "maximum", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "minimum", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "start", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the same twelve rows as OracleTableColumnAttributes: Datatype, Nullable,
    /// DataLength, Description and Title targets, with scale left empty. The oracle_view_column
    /// entry maps to ObjectType.Column. It is separate from OracleViewAttributes, which covers the
    /// view itself with nine rows and no data-type targets.
    /// </summary>
    private static List<CatalogAttributesModel> OracleViewColumnAttributes => new()
    {
        new() { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has thirteen rows: the twelve of OracleFunctionAttributes plus modifiedTime. Only
    /// Description and Title are named. errorMessage, inputs, outputs and status are listed with
    /// empty targets, and there is no query row, so no Definition target exists at procedure level.
    /// That target sits only on OracleStoredProcedureQueryAttributes. The entry maps to
    /// ObjectType.StoredProcedure.
    /// </summary>
    private static List<CatalogAttributesModel> OracleStoredProcedureAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list holds the common eight rows. The oracle_unique_constraint entry is the only one
    /// mapped to ObjectType.UniqueKey and is imported. Like the foreign key and index lists, it
    /// carries no column data rows, so only description and displayName name a target.
    /// </summary>
    private static List<CatalogAttributesModel> OracleUniqueConstraintAttributes => new()
    {
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };

    /// <summary>
    /// This list has twelve rows, the same as the other column lists. Looking up "dataType" yields
    /// "Datatype", "isNull" yields "Nullable", "length" yields "DataLength", "displayName" yields
    /// "Title" and "description" yields "Description". The remaining seven rows, name, owner,
    /// qualifiedName, replicatedFrom, replicatedTo, scale and userDescription, yield an empty
    /// BrivitroField. The oracle_table_column entry, the last in GetModel, maps to
    /// ObjectType.Column.
    /// </summary>
    private static List<CatalogAttributesModel> OracleTableColumnAttributes => new()
    {
        new() { ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType },
        new() { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogConnectorEnum.AttributeType }
    };
}
