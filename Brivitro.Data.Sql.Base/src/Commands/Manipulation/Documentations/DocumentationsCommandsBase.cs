/*
 * Writes documentation records (connection settings, descriptive text and per-documentation flags)
 * through parameterised commands, and also deletes and copies them. Each public method passes the
 * calling method's reflection handle to the inherited GetCommand, attaches named values and
 * executes the command. Most methods also record the current user from LoginStrategy as modifier,
 * and inserts and copies record it as creator too. Methods that need several steps or a return
 * value wrap them in RunTransactionally and hand on the caller's transaction, which may be null.
 * The show-schema flag is computed by reading schemas through the matching select commands class
 * and then written in the same transaction.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Documentations;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Commands.Select.Documentations;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.ExtendedProperties;


namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Documentations
{
    /// <summary>
    /// The DbConnection constraint with new() requires ConnectionType to be a concrete connection
    /// class with a parameterless constructor. The same type argument is reused when
    /// UpdateDocumentationShowSchemaFlag builds the select-side documentations commands.
    /// </summary>
    public class DocumentationsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDocumentationsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The "Manipulation.Documentations" string goes to the base constructor together with the
        /// configuration. That configuration is later exposed as ConfigurationData and passed on in
        /// UpdateDocumentationShowSchemaFlag, so both command classes share it.
        /// </summary>
        public DocumentationsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData,
            "Manipulation.Documentations")
        {
        }
        /// <summary>
        /// Creates a full documentation record, including connection, SSL, SSH, custom-connector
        /// and import options, and returns its new identity. Values are bound under snake_case
        /// names that sometimes differ from the C# names: user becomes user_value, databaseClass
        /// becomes class, multiHost becomes multihost, perspective becomes perspective_name and
        /// sshConnectionDetailsJson becomes ssh_connection_details. AddParameter is called for
        /// every optional argument even when it is left at its default.
        /// </summary>
        public virtual int? InsertDocumentation(string name, string title, string connectionType, string host, string user, string password, string type, string databaseClass, int? port, string serviceName, string oracleSid, string instanceIdentifier, string description, string descriptionPlain, bool windowsAuthentication, bool? differentSchema, bool? multipleSchemas, string filter, string dbmsVersion, DbTransaction? transaction = null, string authenticationDatabase = null, string replicaSet = null, string multiHost = null, string sslType = null, string sslKeyPath = null, string sslCertPath = null, string sslCaPath = null, string connectionRole = null, string perspective = null, string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null, string param6 = null, string param7 = null, string param8 = null, string param9 = null, string param10 = null, bool? importAutomaticLineage = null, string? defaultSchema = null, string? sqlDialect = null, bool isCustomConnector = false, string customConnectorFilePath = null, int? customConnectorId = null, bool parseSQL = true, bool appendOnlyImport = false, bool? importCopyHistory = null, string? sshConnectionDetailsJson = null, bool? importBasicStatistics = null, bool? importReportsUsage = null)
        {
            // Captured before the lambda because MethodBase.GetCurrentMethod() called inside the
            // delegate would return the delegate's own method instead of InsertDocumentation, and
            // GetCommand would then receive the wrong method.
            var method = MethodBase.GetCurrentMethod();
            // Whatever the delegate returns becomes this method's result. The caller's
            // transaction, possibly null, is handed to RunTransactionally, which supplies
            // internalTransaction to the delegate.
            return RunTransactionally((internalTransaction) =>
            {
                // created_by and modified_by both come from LoginStrategy.GetUserName(), so a new
                // record starts with the same creator and modifier.
                GetCommand(method, internalTransaction)
                    .AddParameter("name", name)
                    .AddParameter("title", title)
                    .AddParameter("connection_type", connectionType)
                    .AddParameter("host", host)
                    .AddParameter("user_value", user)
                    .AddParameter("password", password)
                    .AddParameter("type", type)
                    .AddParameter("class", databaseClass)
                    .AddParameter("port", port)
                    .AddParameter("service_name", serviceName)
                    .AddParameter("oracle_sid", oracleSid)
                    .AddParameter("instance_identifier", instanceIdentifier)
                    .AddParameter("description", description)
                    .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("windows_authentication", windowsAuthentication)
                    .AddParameter("different_schema", differentSchema)
                    .AddParameter("multiple_schemas", multipleSchemas)
                    .AddParameter("filter", filter)
                    .AddParameter("dbms_version", dbmsVersion)
                    .AddParameter("authentication_database", authenticationDatabase)
                    .AddParameter("replica_set", replicaSet)
                    .AddParameter("multihost", multiHost)
                    .AddParameter("ssl_type", sslType)
                    .AddParameter("ssl_key_path", sslKeyPath)
                    .AddParameter("ssl_cert_path", sslCertPath)
                    .AddParameter("ssl_ca_path", sslCaPath)
                    .AddParameter("connection_role", connectionRole)
                    .AddParameter("perspective_name", perspective)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("param1", param1)
                    .AddParameter("param2", param2)
                    .AddParameter("param3", param3)
                    .AddParameter("param4", param4)
                    .AddParameter("param5", param5)
                    .AddParameter("param6", param6)
                    .AddParameter("param7", param7)
                    .AddParameter("param8", param8)
                    .AddParameter("param9", param9)
                    .AddParameter("param10", param10)
                    .AddParameter("import_automatic_lineage", importAutomaticLineage)
                    .AddParameter("default_schema", defaultSchema)
                    .AddParameter("sql_dialect", sqlDialect)
                    .AddParameter("is_custom_connector", isCustomConnector)
                    .AddParameter("custom_connector_file_path", customConnectorFilePath)
                    .AddParameter("custom_connector_id", customConnectorId)
                    .AddParameter("parse_sql", parseSQL)
                    .AddParameter("append_only_import", appendOnlyImport)
                    .AddParameter("import_copy_history", importCopyHistory)
                    .AddParameter("import_basic_statistics", importBasicStatistics)
                    .AddParameter("import_reports_usage", importReportsUsage)
                    .AddParameter("ssh_connection_details", sshConnectionDetailsJson)
                    .ExecuteNonQueryManaged();

                // Called only after ExecuteNonQueryManaged and on the same internalTransaction.
                // This ordering ensures the identity is taken after the insert it reports, and
                // within the same transaction.
                return GetIdentity(internalTransaction);
            }, transaction);
        }
        /// <summary>
        /// Updates only the naming, host, type, description, version, Oracle identifier,
        /// perspective and ten generic param fields of an existing record. It runs one command
        /// directly on the given transaction, without RunTransactionally, and binds no connection,
        /// SSL or import settings.
        /// </summary>
        public void UpdateManualDocumentationBaseInfo(int? databaseId, string name, string title, string host, string type, string description, string descriptionPlain, string dbmsVersion, string serviceName, string oracleSid, string instanceIdentifier, DbTransaction? transaction = null, string? perspective = null, string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null, string param6 = null, string param7 = null, string param8 = null, string param9 = null, string param10 = null)
        {
            // database_id is bound as databaseId.ToString(), that is as text, while the other
            // update methods bind the nullable integer itself. created_by is sent here along with
            // modified_by.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId.ToString())
                .AddParameter("name", name)
                .AddParameter("title", title)
                .AddParameter("host", host)
                .AddParameter("type", type)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("dbms_version", dbmsVersion)
                .AddParameter("service_name", serviceName)
                .AddParameter("oracle_sid", oracleSid)
                .AddParameter("instance_identifier", instanceIdentifier)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("perspective_name", perspective)
                .AddParameter("param1", param1)
                .AddParameter("param2", param2)
                .AddParameter("param3", param3)
                .AddParameter("param4", param4)
                .AddParameter("param5", param5)
                .AddParameter("param6", param6)
                .AddParameter("param7", param7)
                .AddParameter("param8", param8)
                .AddParameter("param9", param9)
                .AddParameter("param10", param10)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Inserts a documentation with base information only. It binds no connection type,
        /// credentials, port, SSL, SSH or copy-history settings, but it does bind class, schema
        /// flags, custom-connector data, parse and append options, default schema and SQL dialect.
        /// It returns the new identity the same way InsertDocumentation does.
        /// </summary>
        public virtual int? InsertDocumentationBaseInformation(string name, string title, string host, string type, string databaseClass, string description, string descriptionPlain, string dbmsVersion, string serviceName, string oracleSid, string instanceIdentifier, bool? differentSchema, bool? multipleSchemas, DbTransaction? transaction = null, string? perspective = null, string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null, string param6 = null, string param7 = null, string param8 = null, string param9 = null, string param10 = null, bool isCustomConnector = false, string? customConnectorFilePath = null, int? customConnectorId = null, bool parseSQL = true, bool appendOnlyImport = false, string? defaultSchema = null, string? sqlDialect = null)
        {
            // Taken outside the delegate for the same reason as in InsertDocumentation: inside it,
            // GetCurrentMethod would name the delegate rather than this method.
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransaction) =>
            {
                // The built command is kept in a variable so that running it and reading the
                // identity happen as two separate, ordered steps inside one transaction.
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("name", name)
                    .AddParameter("title", title)
                    .AddParameter("host", host)
                    .AddParameter("type", type)
                    .AddParameter("class", databaseClass)
                    .AddParameter("description", description)
                    .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("dbms_version", dbmsVersion)
                    .AddParameter("service_name", serviceName)
                    .AddParameter("oracle_sid", oracleSid)
                    .AddParameter("instance_identifier", instanceIdentifier)
                    .AddParameter("different_schema", differentSchema)
                    .AddParameter("multiple_schemas", multipleSchemas)
                    .AddParameter("perspective_name", perspective)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("param1", param1)
                    .AddParameter("param2", param2)
                    .AddParameter("param3", param3)
                    .AddParameter("param4", param4)
                    .AddParameter("param5", param5)
                    .AddParameter("param6", param6)
                    .AddParameter("param7", param7)
                    .AddParameter("param8", param8)
                    .AddParameter("param9", param9)
                    .AddParameter("param10", param10)
                    .AddParameter("is_custom_connector", isCustomConnector)
                    .AddParameter("custom_connector_file_path", customConnectorFilePath)
                    .AddParameter("custom_connector_id", customConnectorId)
                    .AddParameter("parse_sql", parseSQL)
                    .AddParameter("append_only_import", appendOnlyImport)
                    .AddParameter("default_schema", defaultSchema)
                    .AddParameter("sql_dialect", sqlDialect);
                command.ExecuteNonQueryManaged();
                // Must follow the execute call on the line above; swapping the two lines would
                // read the identity before this insert has run.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Copies content between the documentations identified by sourceId and destinationId, with
        /// optional source and destination repository names. Ids, repository names and the two
        /// synchronisation switches go through AddCustomParameter under upper-case names. User,
        /// client version and history setting are ordinary named parameters. The switches and
        /// savingHistoryIsEnabled are ints, not bools.
        /// </summary>
        public void CopyDocumentation(int sourceId, int destinationId, string? sourceRepository, string? destinationRepository, int synchDescriptions, int synchUserObjects, int? userId, string clientVersion, int savingHistoryIsEnabled, DbTransaction? transaction = null)
        {
            // The int ids and switches are turned to text with ToString() before being passed as
            // custom parameters. The argument order differs from the binding order:
            // synchDescriptions comes first in the signature, yet synchUserObjects is bound first.
            // Both are ints, so swapping them at a call site compiles and silently swaps their
            // meaning.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("SOURCE_ID", sourceId.ToString())
                .AddCustomParameter("DESTINATION_ID", destinationId.ToString())
                .AddCustomParameter("SOURCE_REPOSITORY", sourceRepository)
                .AddCustomParameter("DESTINATION_REPOSITORY", destinationRepository)
                .AddCustomParameter("USER_OBJECTS", synchUserObjects.ToString())
                .AddCustomParameter("DESCRIPTIONS", synchDescriptions.ToString())
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("client_version", clientVersion)
                .AddParameter("user_id", userId)
                .AddParameter("saving_history_is_enabled", savingHistoryIsEnabled)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Overwrites a full documentation record identified by databaseId, binding the same
        /// connection, SSL, SSH and import options as InsertDocumentation. Unlike the insert, it
        /// sets only modified_by and binds no class, default schema or SQL dialect. Those values
        /// are set through UpdateDocumentationClass and UpdateDocumentationWithCustomFields.
        /// </summary>
        public virtual void UpdateDocumentation(int? databaseId, string name, string title, string connectionType, string host, string user, string password, string type, int? port, string serviceName, string oracleSid, string instanceIdentifier, string description, string descriptionPlain, bool windowsAuthentication, bool? differentSchema, bool? multipleSchemas, string filter, string dbmsVersion, DbTransaction? transaction = null, string authenticationDatabase = null, string replicaSet = null, string multiHost = null, string sslType = null, string sslKeyPath = null, string sslCertPath = null, string sslCaPath = null, string connectionRole = null, string perspective = null, string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null, string param6 = null, string param7 = null, string param8 = null, string param9 = null, string param10 = null, bool? importAutomaticLineage = null, bool isCustomConnector = false, string? customConnectorFilePath = null, int? customConnectorId = null, bool parseSQL = true, bool appendOnlyImport = false, bool? importCopyHistory = null, string? sshConnectionDetailsJson = null, bool? importBasicStatistics = null, bool? importReportsUsage = null)
        {
            // Runs directly on the caller's transaction with no RunTransactionally wrapper, so a
            // null transaction is passed straight to GetCommand.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("name", name)
                .AddParameter("title", title)
                .AddParameter("connection_type", connectionType)
                .AddParameter("host", host)
                .AddParameter("user_value", user)
                .AddParameter("password", password)
                .AddParameter("type", type)
                .AddParameter("port", port)
                .AddParameter("service_name", serviceName)
                .AddParameter("oracle_sid", oracleSid)
                .AddParameter("instance_identifier", instanceIdentifier)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("windows_authentication", windowsAuthentication)
                .AddParameter("different_schema", differentSchema)
                .AddParameter("multiple_schemas", multipleSchemas)
                .AddParameter("filter", filter)
                .AddParameter("dbms_version", dbmsVersion)
                .AddParameter("authentication_database", authenticationDatabase)
                .AddParameter("replica_set", replicaSet)
                .AddParameter("multihost", multiHost)
                .AddParameter("ssl_type", sslType)
                .AddParameter("ssl_key_path", sslKeyPath)
                .AddParameter("ssl_cert_path", sslCertPath)
                .AddParameter("ssl_ca_path", sslCaPath)
                .AddParameter("connection_role", connectionRole)
                .AddParameter("perspective_name", perspective)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("param1", param1)
                .AddParameter("param2", param2)
                .AddParameter("param3", param3)
                .AddParameter("param4", param4)
                .AddParameter("param5", param5)
                .AddParameter("param6", param6)
                .AddParameter("param7", param7)
                .AddParameter("param8", param8)
                .AddParameter("param9", param9)
                .AddParameter("param10", param10)
                .AddParameter("import_automatic_lineage", importAutomaticLineage)
                .AddParameter("is_custom_connector", isCustomConnector)
                .AddParameter("custom_connector_file_path", customConnectorFilePath)
                .AddParameter("custom_connector_id", customConnectorId)
                .AddParameter("parse_sql", parseSQL)
                .AddParameter("append_only_import", appendOnlyImport)
                .AddParameter("import_copy_history", importCopyHistory)
                .AddParameter("import_basic_statistics", importBasicStatistics)
                .AddParameter("import_reports_usage", importReportsUsage)
                .AddParameter("ssh_connection_details", sshConnectionDetailsJson)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Saves the database's domain and area links, then its fields and custom fields, as two
        /// ordered actions in one RunTransactionally call that receives the caller's transaction.
        /// </summary>
        public void UpdateDocumentationWithCustomFieldsAndLinkedDomainAndAreas(Database database, DbTransaction? transaction = null)
        {
            // The first action builds an ObjectWithIdAndType from database.Id and the ObjectType
            // read through an ObjectWithLinkedDomainsAreas cast. Each ActionData gets database as
            // its data item, and its delegate receives the x and y arguments supplied by
            // RunTransactionally.
            RunTransactionally(transaction,
                new ActionData<ObjectWithLinkedDomainsAreas>((x, y) =>
                    SaveAreasAndDomainsLinks(new ObjectWithIdAndType(database.Id, ((ObjectWithLinkedDomainsAreas)database).ObjectType), x, y), database),
                new ActionData<Database>((x, y) => UpdateDocumentationWithCustomFields(x, y), database));
        }

        /// <summary>
        /// Updates the database's name, title, both description texts, default schema and SQL
        /// dialect, together with its custom field values, in a single command.
        /// </summary>
        public virtual void UpdateDocumentationWithCustomFields(Database item, DbTransaction? transaction = null)
        {
            // Kept outside the delegate so GetCommand receives this method rather than the
            // delegate.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("database_id", item.Id)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("default_schema", item.DefaultSchema)
                    .AddParameter("sql_dialect", item.SqlDialect)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // The custom field values from item are added to the same command before it runs,
                // so they are written in that one execution. Moving this call after
                // ExecuteNonQueryManaged would leave them out.
                SetCustomFieldsForUpdate(command, item);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Same shape as UpdateDocumentationWithCustomFields, but it leaves out description, plain
        /// description, default schema and SQL dialect. It binds only the id, name, title, modifier
        /// and custom fields.
        /// </summary>
        public void UpdateDocumentationWithoutDescription(Database item, DbTransaction? transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("database_id", item.Id)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // As in UpdateDocumentationWithCustomFields, this has to come before the command
                // is executed.
                SetCustomFieldsForUpdate(command, item);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Writes only the custom field values for databaseId. It uses the SetCustomFieldsForUpdate
        /// overload that takes a string-keyed dictionary instead of a Database object.
        /// </summary>
        public void UpdateDocumentationCustomFields(int databaseId, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction? transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            // Even this single command goes through RunTransactionally, with the caller's
            // transaction handed on.
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Must run before ExecuteNonQueryManaged so that the dictionary's values become
                // part of the command.
                SetCustomFieldsForUpdate(command, customFields);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Each of the single-field updates below binds the id, the new value and the current user
        /// as modifier, and runs straight on the given transaction.
        /// </summary>
        public void UpdateDocumentationTitle(int? databaseId, string title, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("title", title)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        public void UpdateDocumentationType(int? databaseId, string type, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("type", type)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// The value is bound as class, the same name InsertDocumentation uses for databaseClass.
        /// </summary>
        public void UpdateDocumentationClass(int? databaseId, string databaseClass, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("class", databaseClass)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// filter is bound under the same name as in InsertDocumentation and UpdateDocumentation,
        /// so the same stored value is changed here alone.
        /// </summary>
        public void UpdateDocumentationFilter(int? databaseId, string filter, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("filter", filter)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Wraps each id in an ObjectId with BaseId set to that id, then hands the array, the
        /// private ObjectId overload and the caller's transaction to
        /// RunTransactionally&lt;ObjectId&gt;. For example, [4, 9] becomes two ObjectId items with
        /// BaseId 4 and 9.
        /// </summary>
        public void DeleteDocumentations(int[] documentationsIds, DbTransaction? transaction = null)
        {
            RunTransactionally<ObjectId>(DeleteDocumentation, documentationsIds.Select(o => new ObjectId() { BaseId = o }).ToArray(), transaction);
        }

        /// <summary>
        /// Matches the ObjectId-shaped delegate that DeleteDocumentations needs, and forwards
        /// BaseId to the public integer overload.
        /// </summary>
        private void DeleteDocumentation(ObjectId documentationId, DbTransaction? transaction = null)
        {
            DeleteDocumentation(documentationId.BaseId, transaction);
        }

        /// <summary>
        /// Besides the id, passes three custom parameters listing the object types kept in the
        /// tables, procedures and reports tables. Each list is built by its GetListOf helper each
        /// time this method is called.
        /// </summary>
        public void DeleteDocumentation(int documentationId, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId)
                .AddCustomParameter("TABLES_OBJECT_TYPES", GetListOfTypesStoredInTablesTable())
                .AddCustomParameter("PROCEDURES_OBJECT_TYPES", GetListOfTypesStoredInProceduresTable())
                .AddCustomParameter("REPORTS_OBJECT_TYPES", GetListOfTypesStoredInReportsTable())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Returns the DbDescriptionObject rows the command produces, via ExecuteForObjects. types
        /// is a custom parameter, so the caller supplies its text as it should appear.
        /// </summary>
        public List<DbDescriptionObject> UpdateExtendedPropertiesCommand(int databaseId, string types, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("TYPES", types)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteForObjects<DbDescriptionObject>();
        }
        /// <summary>
        /// Same as UpdateExtendedPropertiesCommand but limited to one custom field. Its name goes
        /// in CUSTOM_FIELD and its single id, converted to text, goes in CUSTOM_FIELDS_IDS.
        /// </summary>
        public List<DbDescriptionObject> UpdateCustomFieldsExtendedPropertiesCommand(int databaseId, string types, string customFieldName, int customFieldId, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("CUSTOM_FIELD", customFieldName)
                .AddCustomParameter("TYPES", types)
                .AddCustomParameter("CUSTOM_FIELDS_IDS", customFieldId.ToString())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteForObjects<DbDescriptionObject>();
        }
        /// <summary>
        /// Like UpdateExtendedPropertiesCommand, with view_type added as an ordinary named
        /// parameter.
        /// </summary>
        public List<DbDescriptionObject> UpdateCommentsCommand(int databaseId, string types, string viewType, DbTransaction? transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("TYPES", types)
                .AddParameter("view_type", viewType)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteForObjects<DbDescriptionObject>();
        }

        /// <summary>
        /// Recomputes the show-schema flag from the documentation's schemas. The flag is true only
        /// when GetDocumentationSchemas returns more than one entry: 3 schemas give true, while 1
        /// or 0 give false.
        /// </summary>
        public virtual void UpdateDocumentationShowSchemaFlag(int databaseId, DbTransaction? transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {
                // A select-side commands object is created on each call, with the same
                // ConfigurationData and connection type. The Select.Documentations qualifier is
                // needed because that class has the same name as this one.
                var documentationsCommands = new Select.Documentations.DocumentationsCommandsBase<ConnectionType>(ConfigurationData);
                // The read uses internalTransaction, so it sees changes already made in that
                // transaction before the flag is written.
                var flagValue = documentationsCommands.GetDocumentationSchemas(databaseId, internalTransaction).Count > 1;
                // Writing through the protected helper inside the same delegate keeps the read and
                // the write in one transaction.
                UpdateDocumentationShowSchemaFlagWithValue(databaseId, flagValue, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// futureSchemaFilterTypes is bound as given; nothing here parses or checks it.
        /// </summary>
        public void UpdateDocumentationFutureSchemaFilterTypes(int databaseId, string futureSchemaFilterTypes, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("future_schema_filter_types", futureSchemaFilterTypes)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Protected, so it can be called from this class and subclasses.
        /// UpdateDocumentationShowSchemaFlag calls it with the computed value, and the plain bool
        /// always sends true or false.
        /// </summary>
        protected void UpdateDocumentationShowSchemaFlagWithValue(int databaseId, bool flagValue, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("flag_value", flagValue)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds flag_value like UpdateDocumentationShowSchemaFlagWithValue but as bool?, so a
        /// caller can pass null. It is public, unlike the protected helper.
        /// </summary>
        public void UpdateDocumentationShowSchemaOverride(int databaseId, bool? flagValue, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("flag_value", flagValue)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sets the single field named by fieldName to value for several documentations at once, in
        /// one command.
        /// </summary>
        public void BulkCopyDatabaseUpdate(List<int> ids, string value, string fieldName, DbTransaction? transaction= null)
        {
            // A null or empty id list returns before any command is built, so nothing is executed
            // and the transaction is not used.
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            // FIELD_NAME and IDS go through AddCustomParameter, while value is an ordinary
            // parameter. The ids are joined with commas, so [3, 7, 12] becomes "3,7,12".
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("value", value)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddCustomParameter("FIELD_NAME", fieldName)
                .AddCustomParameter("IDS", String.Join(",", ids))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same pattern as UpdateDocumentationTitle, for the parse_sql flag under the name
        /// InsertDocumentation uses.
        /// </summary>
        public void UpdateDocumentationParseSQL(int databaseId, bool parseSQL, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("parse_sql", parseSQL)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Same as UpdateDocumentationParseSQL, for import_automatic_lineage. Here the value is a
        /// plain bool, whereas the insert and the full update accept a nullable bool.
        /// </summary>
        public void UpdateDocumentationImportAutomaticLineage(int databaseId, bool importAutomaticLineage, DbTransaction? transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("import_automatic_lineage", importAutomaticLineage)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
