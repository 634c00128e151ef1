/*
 * Declares a fixed catalog of 18 external Teradata type definitions and, for each one, a table
 * that links that type's external attribute names to target field names. GetModel creates one
 * CatalogModel per external type name. Each entry carries a type GUID, the service label
 * "Teradata", IsImported set to true, an ObjectTypeValue from SharedObjectTypeEnum, and an
 * AttributesMapping list taken from one of the private static properties below. Two entries point
 * to a parent entry through ParentExternalTypeGuid. The class holds no instance state, so every
 * call returns newly built lists. The static using directive lets the nested
 * CatalogAttributeOriginEnum be named without its outer type.
 */
using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Catalogs.Interfaces;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel purely as data. It has no fields or constructor, so any
    /// number of instances behave the same. Changing the Teradata catalog layout means editing the
    /// GetModel entries and the attribute properties together, because each entry names the one
    /// property that supplies its AttributesMapping.
    /// </summary>
    internal class TeradataModel: ICatalogServiceModel
    {
        /// <summary>
        /// Holds the same text as the ExternalName of the database entry in GetModel. That entry
        /// uses ObjectType.Database, so renaming either string breaks the match between them. The
        /// value is a constant expression-bodied getter, so it cannot change at run time.
        /// </summary>
        public string MainObjectTypeCode => "teradata_database";

        /// <summary>
        /// Builds a new list on every call, with one CatalogModel per external type and no
        /// duplicate ExternalName. A caller can add, remove or edit entries in the result without
        /// affecting the next call. The AttributesMapping properties are also expression-bodied, so
        /// each entry gets its own freshly created attribute list too.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Two entries set ParentExternalTypeGuid, and each value equals another entry's
            // ExternalTypeGuid. The stored procedure query entry points at the stored procedure
            // entry, and the view query entry points at the view entry. The link works by GUID
            // value, not by list position: the stored procedure query appears before its parent
            // here. If a parent's ExternalTypeGuid is edited, the child's ParentExternalTypeGuid
            // must be edited to the same text. Several types share ObjectType.Column: parameter,
            // table column, index, view column, result set column and foreign key. The three query
            // types all use SourceObject.
            return new List<CatalogModel>
            {
                new () {ExternalTypeGuid = "9604176f-98d1-552a-b040-d5ed592f093c", ExternalName = "teradata_function", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataFunctionAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Procedure },
                new () {ExternalTypeGuid = "78840c91-bb84-5fe0-5219-5e81fcd59937", ExternalName = "teradata_parameter", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataParameterAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
                new () {ExternalTypeGuid = "8023f8ca-a3ca-667c-3d35-fe36638bf65d", ExternalName = "teradata_stored_procedure_query", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataStoredProcedureQueryAttributes, ParentExternalTypeGuid = "d9abc1aa-6a10-0d7e-798c-63b9f7b63ae0", ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SourceObject },
                new () {ExternalTypeGuid = "4725fd71-821d-3181-887d-2a9827b43b7f", ExternalName = "teradata_table_column", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataTableColumnAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
                new () {ExternalTypeGuid = "75084d23-8730-a92d-5b02-c5ba24c964ca", ExternalName = "teradata_server", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataServerAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Server },
                new () {ExternalTypeGuid = "e33844e4-2383-f38f-7803-20284d861cf9", ExternalName = "teradata_constraint", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataConstraintAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.CheckConstraint },
                new () {ExternalTypeGuid = "ee511897-20ce-b4c3-1f18-4433d1da0164", ExternalName = "teradata_index", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataIndexAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
                new () {ExternalTypeGuid = "9af0a247-d18d-7294-f1aa-899334c3242a", ExternalName = "teradata_view", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataViewAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View },
                new () {ExternalTypeGuid = "89d21abc-4aef-73da-9f6a-ffa0e8e95c29", ExternalName = "teradata_stored_procedure_result_set_column", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataStoredProcedureResultSetColumnAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
                new () {ExternalTypeGuid = "9f000296-49a7-7988-97a6-93f31b5b3630", ExternalName = "teradata_table", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataTableAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table },
                new () {ExternalTypeGuid = "f1061d42-61fe-4c02-36b5-25b20d4480ff", ExternalName = "teradata_query", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataQueryAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SourceObject },
                new () {ExternalTypeGuid = "d9abc1aa-6a10-0d7e-798c-63b9f7b63ae0", ExternalName = "teradata_stored_procedure", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataStoredProcedureAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.StoredProcedure },
                new () {ExternalTypeGuid = "79df3542-f09a-eec0-bd6f-43697c8acd77", ExternalName = "teradata_view_column", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataViewColumnAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
                new () {ExternalTypeGuid = "eac524da-3a51-f1fb-de17-74c6f4816ef7", ExternalName = "teradata_parameter_dataset", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataParameterDatasetAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ProcedureParameter },
                new () {ExternalTypeGuid = "59fcee59-2031-9da5-0bba-94a78afe8931", ExternalName = "teradata_view_query", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataViewQueryAttributes, ParentExternalTypeGuid = "9af0a247-d18d-7294-f1aa-899334c3242a", ObjectTypeValue = SharedObjectTypeEnum.ObjectType.SourceObject },
                new () {ExternalTypeGuid = "b3ca032b-8f15-1449-253d-35e7dd61db1c", ExternalName = "teradata_stored_procedure_result_set", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataStoredProcedureResultSetAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.ResultSet },
                new () {ExternalTypeGuid = "606a3177-aa42-adca-d823-f7536858e9c4", ExternalName = "teradata_database", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataDatabaseAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Database },
                new () {ExternalTypeGuid = "f5bfc47c-5e3f-a934-1fb2-4761942afe9b", ExternalName = "teradata_foreign_key", ExternalServiceType = "Teradata", IsImported = true, AttributesMapping = TeradataForeignKeyAttributes, ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column },
            };
        }

        /// <summary>
        /// Maps a Teradata function, which GetModel files under ObjectType.Procedure. The list has
        /// 12 entries, and only description (to Description) and displayName (to Title) name a
        /// non-empty target field. The other ten are listed with an empty BrivitroField, so the
        /// list names every attribute even where no target is given. Entries run in alphabetical
        /// order of ExternalAttribute. Every entry uses AttributeOrigin Original, as in all the
        /// other lists in this class. Because the property is expression-bodied, each read builds a
        /// new list.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataFunctionAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a parameter, which GetModel files under ObjectType.Column rather than
        /// ProcedureParameter. The list has 13 entries, and five of them name a target. dataType
        /// goes to Datatype, defaultValue to DefaultValue, length to DataLength, description to
        /// Description and displayName to Title. For example, a parameter with length 20 has its
        /// length value paired with DataLength by this table. Its scale and direction attributes
        /// are listed with an empty BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataParameterAttributes => new ()
        {
            new () {ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "defaultValue", BrivitroField = "DefaultValue", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "direction", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps the query that GetModel attaches to the stored procedure entry through
        /// ParentExternalTypeGuid. The list has 14 entries, and three of them name a target: query
        /// to Definition, plus description and displayName. Its contents match
        /// TeradataQueryAttributes and TeradataViewQueryAttributes entry for entry. The three are
        /// still kept as separate properties, so a change made to one must be repeated by hand in
        /// the others if they are meant to stay the same.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataStoredProcedureQueryAttributes => new ()
        {
            new () {ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a table column. The list has 12 entries, and five name a target: dataType to
        /// Datatype, isNull to Nullable, length to DataLength, description to Description and
        /// displayName to Title. It holds the same entries as the view column and result set column
        /// lists, which GetModel also files under ObjectType.Column. scale is listed here with an
        /// empty BrivitroField, so only the length part of a column's size has a target.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataTableColumnAttributes => new ()
        {
            new () {ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a server, which GetModel files under ObjectType.Server. The list has eight entries,
        /// and only description and displayName name a target. These eight attributes are the ones
        /// every list in this class contains: description, displayName, name, owner, qualifiedName,
        /// replicatedFrom, replicatedTo and userDescription. Every list also maps description to
        /// Description and displayName to Title in the same way.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataServerAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a constraint, which GetModel files under ObjectType.CheckConstraint. The list has
        /// the same eight entries as the server, database, foreign key, parameter dataset and
        /// result set lists. None of these lists holds a constraint-specific attribute. As a
        /// result, a constraint brings in only its description and displayed name as targeted
        /// fields.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataConstraintAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps an index, which GetModel files under ObjectType.Column. The list has 11 entries,
        /// and three name a target: isPrimary goes to IsIdentity, plus description and displayName.
        /// isUnique and type are listed with an empty BrivitroField. So among the index flags, only
        /// the primary flag is paired with a target field.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataIndexAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "isPrimary", BrivitroField = "IsIdentity", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "isUnique", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a view, which GetModel files under ObjectType.View. The view is also the parent
        /// named by the view query entry's ParentExternalTypeGuid. The list has nine entries, and
        /// only description and displayName name a target. modifiedTime is present with an empty
        /// BrivitroField. The list differs from the table list only in lacking the type attribute.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataViewAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a column of a stored procedure result set. Its 12 entries match the table column
        /// and view column lists exactly. dataType goes to Datatype, isNull to Nullable, length to
        /// DataLength, description to Description and displayName to Title, while scale and the
        /// other attributes have an empty BrivitroField. Any change to column field mapping has to
        /// be made in all three lists to keep them aligned.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataStoredProcedureResultSetColumnAttributes => new ()
        {
            new () {ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a table, which GetModel files under ObjectType.Table. The list has ten entries, and
        /// only description and displayName name a target. It holds the view list's nine attributes
        /// plus type, which is listed with an empty BrivitroField. modifiedTime also appears with
        /// no target field.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataTableAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "type", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a standalone query, which GetModel files under ObjectType.SourceObject with no
        /// ParentExternalTypeGuid. That sets it apart from the stored procedure query and view
        /// query entries, although all three attribute lists are identical. Each has 14 entries,
        /// and query goes to Definition. For example, the SQL text in an instance's query attribute
        /// is paired with Definition, and its columnMapping, inputs and outputs have an empty
        /// BrivitroField.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataQueryAttributes => new ()
        {
            new () {ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a stored procedure, which GetModel files under ObjectType.StoredProcedure. Its
        /// ExternalTypeGuid is the parent reference used by the stored procedure query entry. The
        /// list has 13 entries: the 12 from the function list plus modifiedTime. Only description
        /// and displayName name a target, so the procedure body is not mapped here. Definition is
        /// mapped only on the query types, through their query attribute.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataStoredProcedureAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a view column, with the same 12 entries as the table column and result set column
        /// lists. dataType goes to Datatype, isNull to Nullable, length to DataLength, description
        /// to Description and displayName to Title. GetModel gives view columns ObjectType.Column,
        /// the same object type as table columns. The only difference between the two entries is
        /// their external type GUID and name.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataViewColumnAttributes => new ()
        {
            new () {ExternalAttribute = "dataType", BrivitroField = "Datatype", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "isNull", BrivitroField = "Nullable", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "length", BrivitroField = "DataLength", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "scale", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a parameter dataset. This is the only entry that GetModel files under
        /// ObjectType.ProcedureParameter. Even so, its list holds just the eight common attributes,
        /// with only description and displayName targeted. It carries none of the dataType, length
        /// or defaultValue mappings found in TeradataParameterAttributes.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataParameterDatasetAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps the query that GetModel attaches to the view entry through ParentExternalTypeGuid.
        /// The list has 14 entries, the same as the other two query lists, with query going to
        /// Definition. For example, a view's defining SELECT statement would arrive on this child
        /// query type, not on the view itself. TeradataViewAttributes has no query or Definition
        /// entry.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataViewQueryAttributes => new ()
        {
            new () {ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "query", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a stored procedure result set, which GetModel files under ObjectType.ResultSet. The
        /// list holds the eight common attributes, with only description and displayName targeted.
        /// GetModel gives this entry no ParentExternalTypeGuid, so it is not linked to the stored
        /// procedure entry the way the stored procedure query is.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataStoredProcedureResultSetAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps the database type, the one whose ExternalName equals MainObjectTypeCode. GetModel
        /// files it under ObjectType.Database. The list holds the eight common attributes, with
        /// only description and displayName targeted, the same as the server list. GetModel sets no
        /// ParentExternalTypeGuid on either the database or the server entry.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataDatabaseAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
        /// <summary>
        /// Maps a foreign key, which GetModel files under ObjectType.Column. The list holds only
        /// the eight common attributes, with description going to Description and displayName going
        /// to Title. No attribute naming the referenced or referencing columns appears here, so the
        /// key's target columns are not mapped.
        /// </summary>
        private static List<CatalogAttributesModel> TeradataForeignKeyAttributes => new ()
        {
            new () {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
            new () {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.Original },
        };
    }
}
