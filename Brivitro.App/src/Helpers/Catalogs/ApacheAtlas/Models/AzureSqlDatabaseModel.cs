/*
 * Describes how twelve external Azure SQL Database catalog types map onto the application's object
 * types and fields, as a fixed table with no logic beyond building objects. GetModel returns one
 * CatalogModel per external type. Each entry joins a type GUID and name, an IsImported flag, a
 * target object type and an attribute list read from one of the private static properties. Each
 * attribute list pairs external attribute names with a target field name, left empty where no
 * field is given, and every attribute uses the same origin value. Nothing is cached: each call
 * builds its whole result anew, so a caller may change what it receives without affecting later
 * calls.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using static Brivitro.Model.Enums.CatalogAttributeOrigin;

namespace Brivitro.App.Helpers.Catalogs.ApacheAtlas.Models
{
    /// <summary>
    /// Implements ICatalogServiceModel through a constant code and a model list built on demand. It
    /// has no fields, constructor or instance state, so any two instances return equal data and
    /// nothing needs to be set up before GetModel is called. Adding an external type means adding
    /// one entry to GetModel. If the new type needs attributes of its own, it also needs one more
    /// private property. The interface members themselves need no change.
    /// </summary>
    internal class AzureSqlDatabaseModel : ICatalogServiceModel
    {
        /// <summary>
        /// Equals the ExternalName of the GetModel entry whose ObjectTypeValue is AzureSqlDatabase.
        /// It matches that entry's name only, not its GUID or its object type value. If that
        /// ExternalName is renamed and this string is not, or the reverse, this code names a type
        /// that no entry in the model carries. The expression body returns the same literal on
        /// every read, so there is no per-instance variation.
        /// </summary>
        public string MainObjectTypeCode => "azure_sql_db";

        /// <summary>
        /// Returns twelve entries. IsImported is false for exactly three of them: the client
        /// connection, query run and stored procedure run entries, which are also the three that
        /// share AzureSqlClientConnection. Every imported entry has an object type of its own,
        /// except the two that target Column. For example, a search for Column finds
        /// azure_sql_column, with 24 attributes, and azure_sql_view_column, with 16. Both map the
        /// same four fields: Datatype, Description, Title and DataLength. The order of entries
        /// follows neither object hierarchy nor name, and nothing in this class depends on it.
        /// </summary>
        public List<CatalogModel> GetModel()
        {
            // Several entries share one ObjectTypeValue. The column and view column entries both
            // target Column. Three different catalog types target AzureSqlClientConnection. Because
            // of this, the object type alone cannot tell which catalog type an object came from;
            // ExternalTypeGuid or ExternalName is what tells them apart. Every entry also carries
            // the same ExternalServiceType string, so that field separates this service's entries
            // from other models', not entries inside this one.
            return new List<CatalogModel>
            {
                new()
                {
                    // No GUID and no ExternalName is used by more than one entry in this list, and
                    // that is what keeps the entries that share an ObjectTypeValue apart. These
                    // strings are literals, kept exactly as written. An entry is tied to its
                    // attribute list only through the property that its AttributesMapping names.
                    // The ExternalName string plays no part in choosing that list, so renaming one
                    // does not move the other.
                    ExternalTypeGuid = "bdf4a411-c16f-fde5-e877-d05a56dc01ae",
                    ExternalName = "azure_sql_stored_procedure_statement_operation",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlStoredProcedureStatementOperationAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlStoredProcedureStatementOperation
                },
                new()
                {
                    ExternalTypeGuid = "da266cd0-43d8-86e8-479d-b1033c1a665a",
                    ExternalName = "azure_sql_client_connection",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = false,
                    AttributesMapping = AzureSqlClientConnectionAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlClientConnection
                },
                new()
                {
                    ExternalTypeGuid = "1b8659fd-9563-e242-30f2-b54521829a7e",
                    ExternalName = "azure_sql_query_run",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = false,
                    AttributesMapping = AzureSqlQueryRunAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlClientConnection
                },
                new()
                {
                    ExternalTypeGuid = "f5bbe375-279e-9f25-6862-bee5175d9888",
                    ExternalName = "azure_sql_stored_procedure",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlStoredProcedureAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlStoredProcedure
                },
                new()
                {
                    ExternalTypeGuid = "8786e9fc-d4f0-c93c-f191-2ccd08c42110",
                    ExternalName = "azure_sql_stored_procedure_run",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = false,
                    AttributesMapping = AzureSqlStoredProcedureRunAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlClientConnection
                },
                new()
                {
                    ExternalTypeGuid = "7f00814c-1b10-8ebc-4961-e5d9537b6c85",
                    ExternalName = "azure_sql_query",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlQueryAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlQuery
                },
                new()
                {
                    ExternalTypeGuid = "58034a18-fc2c-df30-e474-75803c3a8957",
                    ExternalName = "azure_sql_column",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new()
                {
                    ExternalTypeGuid = "6143f208-2809-25b7-8c69-e507f5b0e3e1",
                    ExternalName = "azure_sql_view_column",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlViewColumnAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Column
                },
                new()
                {
                    ExternalTypeGuid = "7bb00253-2325-1df5-39cd-5e6ad8a704f0",
                    ExternalName = "azure_sql_view",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlViewAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.View
                },
                new()
                {
                    ExternalTypeGuid = "7d92a449-f7e8-812f-5fc8-ca6127ba90bd",
                    ExternalName = "azure_sql_table",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlTableAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Table
                },
                new()
                {
                    ExternalTypeGuid = "68dfc42c-6e6d-b117-2554-991d0df22766",
                    ExternalName = "azure_sql_db",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlDbAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.AzureSqlDatabase
                },
                new()
                {
                    ExternalTypeGuid = "ba4de3a9-23f6-82a4-5f90-0c4a1e040cd8",
                    ExternalName = "azure_sql_schema",
                    ExternalServiceType = "Azure SQL Database",
                    IsImported = true,
                    AttributesMapping = AzureSqlSchemaAttributes,
                    ObjectTypeValue = SharedObjectTypeEnum.ObjectType.Schema
                }
            };
        }

        /// <summary>
        /// Attributes of the stored procedure statement operation type. In every list in this
        /// class, an empty BrivitroField means the attribute is known but carries no target field
        /// name. Only description, displayName and queryText are given a field here: Description,
        /// Title and Definition. Because the property is expression-bodied with new(), each read
        /// builds a new list.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlStoredProcedureStatementOperationAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "lineageParentQN", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "lineageParentType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "queryHash", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "queryText", BrivitroField = "Definition", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "statementType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog }
        };

        /// <summary>
        /// Twelve attributes for the client connection entry, which is not imported. Only two of
        /// them get a target: description goes to Description and displayName goes to Title. The
        /// connection-specific attributes (application, connectionId, hostname and PID) are listed
        /// but left without a field. Names are kept exactly as written, including the upper-case
        /// PID, because this class does no case folding of its own. The entries sit in alphabetical
        /// order when case is ignored, but nothing here needs that order.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlClientConnectionAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "application", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "connectionId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "hostname", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "PID", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };

        /// <summary>
        /// Twenty-one attributes for the query run entry, which is not imported. Only description
        /// and displayName get targets. Here queryText has an empty field. The statement operation,
        /// stored procedure run and query lists each send queryText to Definition. Compared with
        /// the stored procedure run list, this one has the same names except nestLevels,
        /// queriesInStoredProcedure and rowCount, so 21 plus those 3 gives that list's 24. Timing
        /// and size attributes such as cpuTime, duration, executedTime and numberOfResponseRows are
        /// listed without a target.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlQueryRunAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "cpuTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "duration", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "errorMessage", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "executedTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "inputs", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "lastRunId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "numberOfResponseRows", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "outputs", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queryHash", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queryText", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "status", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "username", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };

        /// <summary>
        /// Twelve attributes for the imported stored procedure entry. Only description, sent to
        /// Description, and displayName, sent to Title, get targets. It has no queryText or
        /// queryHash entry at all, so unlike the stored procedure run and statement operation
        /// lists, nothing from this list reaches Definition. It shares errorMessage, inputs,
        /// outputs and status with the run lists. It has none of their timing attributes, such as
        /// cpuTime, duration and executedTime.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlStoredProcedureAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "errorMessage", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "inputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "outputs", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "status", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog },
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog }
        };

        /// <summary>
        /// Twenty-four attributes for the stored procedure run entry, which is not imported. This
        /// list and the column list are the largest in the class. Three attributes get targets:
        /// description goes to Description, displayName to Title, and queryText to Definition. Of
        /// the two run lists, this is the only one that maps queryText. The three attributes it has
        /// that the query run list lacks, nestLevels, queriesInStoredProcedure and rowCount, all
        /// stay without a field.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlStoredProcedureRunAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "cpuTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "duration", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "errorMessage", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "executedTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "inputs", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "lastRunId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "nestLevels", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "numberOfResponseRows", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "outputs", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queriesInStoredProcedure", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queryHash", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queryText", BrivitroField = "Definition",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "rowCount", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "status", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "username", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };

        /// <summary>
        /// Three attributes for the imported query entry, and only queryText gets a target,
        /// Definition. This is the only list in the class without description, displayName, name,
        /// owner, qualifiedName, userDescription, replicatedFrom or replicatedTo. So an object
        /// built from this entry receives no Title or Description through this mapping. Its
        /// Definition comes from the same external attribute that the statement operation and
        /// stored procedure run lists use.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlQueryAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "columnMapping", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queryHash", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "queryText", BrivitroField = "Definition",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };


        /// <summary>
        /// Twenty-four attributes for the imported column entry. Four get targets: data_type goes
        /// to Datatype, description to Description, displayName to Title, and length to DataLength.
        /// data_type is the only snake_case name among all the lists, and it is kept that way
        /// because names are used as written. precision and scale are listed but given no field,
        /// although length is. The comma after the last initializer is allowed by C# and adds no
        /// element.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlColumnAttributes => new()
        {
            new CatalogAttributesModel { ExternalAttribute = "columnEncryptionKeyDatabaseName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "columnEncryptionKeyId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "data_type", BrivitroField = "Datatype",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "encryptionAlgorithmName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "encryptionType", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "encryptionTypeDesc", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "isHidden", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "isMasked", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "isXmlDocument", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "length", BrivitroField = "DataLength",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "precision", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "scale", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "sqlDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "systemTypeId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userTypeId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "xmlCollectionId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
        };

        /// <summary>
        /// Sixteen attributes for the imported view column entry, with the same four targets as the
        /// column list: Datatype, Description, Title and DataLength. It leaves out eight of the
        /// column list's attributes: the two column encryption key ones, the three encryption ones,
        /// isHidden, isMasked and sqlDescription, so 24 minus 8 gives 16. Both lists target Column,
        /// so a Column object gets the same four fields whichever entry it came from. A field added
        /// to only one of the two lists breaks that match.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlViewColumnAttributes => new()
        {
            new CatalogAttributesModel {ExternalAttribute = "data_type", BrivitroField = "Datatype",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "isXmlDocument", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "length", BrivitroField = "DataLength",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "precision", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "scale", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "systemTypeId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userTypeId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "xmlCollectionId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
        };


        /// <summary>
        /// Twelve attributes for the imported view entry. They are the same names, in the same
        /// order and with the same targets, as the table list. Only description, sent to
        /// Description, and displayName, sent to Title, are mapped, and createTime, modifiedTime
        /// and principalId stay without a field. Because the two lists are separate properties, a
        /// change to one does not carry over to the other. Changing just one makes views and tables
        /// fill different fields.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlViewAttributes => new()
        {
            new CatalogAttributesModel {ExternalAttribute = "createTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "modifiedTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "objectType", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "principalId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };

        /// <summary>
        /// Twelve attributes for the imported table entry, matching the view list name for name and
        /// target for target. It maps only Description and Title. The objectType attribute is
        /// listed but unmapped, so the object type comes from the entry's ObjectTypeValue, Table,
        /// and not from this list. Keeping this as its own property lets the table mapping gain
        /// fields without touching views.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlTableAttributes => new()
        {
            new CatalogAttributesModel {ExternalAttribute = "createTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "modifiedTime", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "objectType", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "principalId", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "qualifiedName", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedFrom", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "replicatedTo", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "", AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };

        /// <summary>
        /// Fifteen attributes for the imported database entry, whose ExternalName is the one
        /// MainObjectTypeCode returns. Three get targets: description goes to Description,
        /// displayName to Title, and location to Location. This is the only list in the class with
        /// a Location target. Account-level attributes such as resourceGroupName, subscriptionId
        /// and ownerSid are listed but unmapped, and so are collation, compatibilityLevel and
        /// createTime.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlDbAttributes => new()
        {
            new CatalogAttributesModel {ExternalAttribute = "collation", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "compatibilityLevel", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "createTime", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "location", BrivitroField = "Location",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "ownerSid", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "resourceGroupName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "subscriptionId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };

        /// <summary>
        /// Nine attributes for the imported schema entry. Only description, sent to Description,
        /// and displayName, sent to Title, get targets, and schemaId is listed without one. Apart
        /// from the query list, this is the smallest list. It holds the seven names that every list
        /// except the query list carries, plus schemaId and name.
        /// </summary>
        private static List<CatalogAttributesModel> AzureSqlSchemaAttributes => new()
        {
            new CatalogAttributesModel {ExternalAttribute = "description", BrivitroField = "Description",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "displayName", BrivitroField = "Title",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "name", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "owner", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "qualifiedName", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "replicatedFrom", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "replicatedTo", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel { ExternalAttribute = "schemaId", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog},
            new CatalogAttributesModel {ExternalAttribute = "userDescription", BrivitroField = "",AttributeOrigin = CatalogAttributeOriginEnum.BrivitroCatalog}
        };
    }
}
