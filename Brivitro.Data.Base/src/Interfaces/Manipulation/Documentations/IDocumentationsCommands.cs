/*
 * Declares commands that create, update, copy and delete documentations and change individual
 * settings such as title, type, class, filter, schema display and SQL parsing flags. The two
 * insert calls return a nullable new id. The three extended-property and comment commands return
 * lists of DbDescriptionObject, and the rest return nothing. In the long insert and update
 * signatures the optional transaction sits in the middle of the optional parameters, so callers
 * who set anything after it must use named arguments or pass the transaction positionally.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.ExtendedProperties;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Documentations
{
    public interface IDocumentationsCommands
    {
        /// <summary>
        /// Creates a documentation with full connection details, including user, password, port,
        /// SSL paths, replica set and SSH details as a JSON string. The nullable id it returns must
        /// be checked before use. appendOnlyImport defaults to false here but to true in
        /// UpdateDocumentation, so omitting it gives different values on insert and on update. The
        /// search text parameter is named decsriptionSearch, which named-argument calls must match.
        /// </summary>
        int? InsertDocumentation(string name, string title, string connectionType, string host, string user,
            string password, string type, string databaseClass, int? port, string serviceName, 
            string oracleSid, string instanceIdentifier, string description, string decsriptionSearch,
            bool windowsAuthentication, bool? differentSchema, bool? multipleSchemas, string filter,
            string dbmsVersion, DbTransaction transaction = null, string authenticationDatabase = null, 
            string replicaSet = null, string multiHost = null, string sslType = null, string sslKeyPath = null, 
            string sslCertPath = null, string sslCaPath = null, string connectionRole = null, 
            string perspective = null, string param1 = null, string param2 = null,
            string param3 = null, string param4 = null, string param5 = null,
            string param6 = null, string param7 = null, string param8 = null,
            string param9 = null, string param10 = null, bool? importAutomaticLineage = null, string defaultSchema = null, 
            string sqlDialect = null, bool isCustomConnector = false, 
            string customConnectorFilePath = null, int? customConnectorId = null, bool parseSQL = true, bool appendOnlyImport = false,
            bool? importCopyHistory = null, string sshConnectionDetailsJson = null, bool? importBasicStatistics = null,
            bool? importReportsUsage = null);

        /// <summary>
        /// Creates a documentation from descriptive fields only, with no user, password, port or
        /// SSL settings. It takes description and descriptionPlain rather than a search text.
        /// </summary>
        int? InsertDocumentationBaseInformation(string name, string title, string host,
            string type, string databaseClass, string description, string descriptionPlain,
            string dbmsVersion, string serviceName, string oracleSid, string instanceIdentifier,
            bool? differentSchema, bool? multipleSchemas, DbTransaction transaction = null, string perspective = null, 
            string param1 = null, string param2 = null,
            string param3 = null, string param4 = null, string param5 = null,
            string param6 = null, string param7 = null, string param8 = null,
            string param9 = null, string param10 = null, 
            bool isCustomConnector = false,
            string customConnectorFilePath = null, int? customConnectorId = null, bool parseSQL = true, 
            bool appendOnlyImport = false, string defaultSchema = null, string sqlDialect = null);

        /// <summary>
        /// Updates descriptive fields by nullable databaseId. It takes no credentials, class or
        /// import flags.
        /// </summary>
        void UpdateManualDocumentationBaseInfo(int? databaseId,
            string name, string title, string host, string type, string description,
            string descriptionPlain, string dbmsVersion,
            string serviceName, string oracleSid, string instanceIdentifier,
            DbTransaction transaction = null, string perspective = null, string param1 = null, string param2 = null,
            string param3 = null, string param4 = null, string param5 = null,
            string param6 = null, string param7 = null, string param8 = null,
            string param9 = null, string param10 = null);
        /// <summary>
        /// Copies one documentation into another across repositories. The synchronization and
        /// saving switches are ints rather than bools, and clientId is nullable.
        /// </summary>
        void CopyDocumentation(int sourceId, int destinationId, string sourceRepository, string destintationRepository, int synchUserObjects,
            int synchDescriptions, int? clientId, string clientVersion, int savingIsEnabled, DbTransaction transaction = null);
        /// <summary>
        /// Unlike InsertDocumentation, this has no databaseClass, defaultSchema or sqlDialect
        /// parameters. The class can be changed through UpdateDocumentationClass.
        /// </summary>
        void UpdateDocumentation(int? databaseId, string name, string title, string connectionType, string host,
            string user, string password, string type, 
            int? port, string serviceName, string oracleSid, string instanceIdentifier,
            string description, string descriptionSearch, bool windowsAuthentication, bool? differentSchema, 
            bool? multipleSchemas, string filter, string dbmsVersion, DbTransaction transaction = null, string authenticationDatabase = null, 
            string replicaSet = null, string multiHost = null, string sslType = null, string sslKeyPath = null, 
            string sslCertPath = null, string sslCaPath = null, string connectionRole = null, 
            string perspective = null, string param1 = null, string param2 = null,
            string param3 = null, string param4 = null, string param5 = null,
            string param6 = null, string param7 = null, string param8 = null,
            string param9 = null, string param10 = null, bool? importAutomaticLineage = null,
            bool isCustomConnector = false, string customConnectorFilePath = null, int? customConnectorId = null,
            bool parseSQL = true, bool appendOnlyImport = true, bool? importCopyHistory = null,
            string sshConnectionDetailsJson = null, bool? importBasicStatistics = null,
            bool? importReportsUsage = null);
        /// <summary>
        /// These three commands take a Database parameter object, and the parameter is named
        /// database in two of them and item in the third. Their names distinguish them by whether
        /// custom fields, linked domains and areas, or the description are involved.
        /// </summary>
        void UpdateDocumentationWithCustomFieldsAndLinkedDomainAndAreas(Brivitro.Data.Base.Commands.Parameters.Types.Database database, DbTransaction transaction = null);
        void UpdateDocumentationWithCustomFields(Brivitro.Data.Base.Commands.Parameters.Types.Database database, DbTransaction transaction = null);
        void UpdateDocumentationWithoutDescription(Brivitro.Data.Base.Commands.Parameters.Types.Database item, DbTransaction transaction = null);
        /// <summary>
        /// Custom field values arrive as a string-keyed dictionary, so a key can appear only once
        /// per call.
        /// </summary>
        void UpdateDocumentationCustomFields(int databaseId, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null);
        /// <summary>
        /// These single-setting updates take a nullable databaseId, while the flag and filter-type
        /// commands further down require an int.
        /// </summary>
        void UpdateDocumentationTitle(int? databaseId, string title, DbTransaction transaction = null);
        void UpdateDocumentationType(int? databaseId, string type, DbTransaction transaction = null);
        void UpdateDocumentationClass(int? databaseId, string databaseClass, DbTransaction transaction = null);
        void UpdateDocumentationFilter(int? databaseId, string filter, DbTransaction transaction = null);
        void DeleteDocumentations(int[] documentationsIds, DbTransaction transaction = null);
        void DeleteDocumentation(int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// types arrives as one string rather than a collection. The returned list holds
        /// DbDescriptionObject entries.
        /// </summary>
        List<DbDescriptionObject> UpdateExtendedPropertiesCommand(int databaseId, string types, DbTransaction transaction = null);
        /// <summary>
        /// Adds the custom field's name and id to the inputs of UpdateExtendedPropertiesCommand.
        /// </summary>
        List<DbDescriptionObject> UpdateCustomFieldsExtendedPropertiesCommand(int databaseId, string types, string customFieldName, int customFieldId, DbTransaction transaction = null);
        /// <summary>
        /// Takes type names and a view type as strings and returns DbDescriptionObject entries like
        /// the two commands above.
        /// </summary>
        List<DbDescriptionObject> UpdateCommentsCommand(int databaseId, string typeNames, string viewType, DbTransaction transaction = null);
        void UpdateDocumentationShowSchemaFlag(int databaseId, DbTransaction transaction = null);
        void UpdateDocumentationFutureSchemaFilterTypes(int databaseId, string futureSchemaFilterTypes, DbTransaction transaction = null);
        /// <summary>
        /// flagValue is a nullable bool, so null can be passed as a third state alongside true and
        /// false.
        /// </summary>
        void UpdateDocumentationShowSchemaOverride(int databaseId, bool? flagValue, DbTransaction transaction = null);
        /// <summary>
        /// One value and one field name are passed for the whole id list, so a single call cannot
        /// set different values per id.
        /// </summary>
        void BulkCopyDatabaseUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
        void UpdateDocumentationParseSQL(int databaseId, bool parseSQL, DbTransaction transaction = null);
        void UpdateDocumentationImportAutomaticLineage(int databaseId, bool importAutomaticLineage, DbTransaction transaction = null);
    }
}
