/*
 * Runs SQL queries that read documentation records and related metadata, and maps the rows either
 * to model objects or to lists of single-column values. Most methods get a command by name through
 * GetCommand, bind parameters, sometimes add custom-field selection, and execute it inside the
 * caller's transaction when one is given. The domain and area methods instead build their SQL
 * through DocumentationSummaryViewCommandFactory and pass it to CreateCommand. A few methods also
 * pass raw text through AddCustomParameter alongside the bound parameters.
 */
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Select.Containers;
using Brivitro.Data.Base.Interfaces.Select.Documentations;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Documentations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;

namespace Brivitro.Data.Sql.Base.Commands.Select.Documentations;

/// <summary>
/// Generic over the concrete DbConnection type, so one implementation serves every provider, and it
/// satisfies both the documentation and the container command interfaces.
/// </summary>
public class DocumentationsCommandsBase<
    ConnectionType> : CommandsBase<ConnectionType>, IDocumentationsCommands, IContainersCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// The "Select.Documentations" argument goes to the base class with the configuration, and
    /// every GetCommand lookup in this class is resolved through that base.
    /// </summary>
    public DocumentationsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData,
        "Select.Documentations")
    {
    }
    public List<DocumentationObject> GetDocumentations(int? databaseId, DbTransaction transaction = null)
    {
        // The command is resolved from the reflected current method, so the method's name acts as
        // the query key, and renaming it changes which query runs.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    public async Task<List<DocumentationObject>> GetDocumentationsAsync(int? databaseId, DbTransaction transaction = null)
    {
        // Inside an async method, GetCurrentMethod would return the compiler-generated state
        // machine rather than this method, so nameof of the synchronous twin is passed to reuse
        // the same query.
        return await GetCommand(nameof(GetDocumentations), transaction)
            .AddParameter("database_id", databaseId)
            .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
            .ExecuteForObjectsAsync<DocumentationObject>();
    }
    public List<DocumentationObject> GetDocumentationsByName(string name, string host,
        DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name", name)
            .AddParameter("host", host)
            .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    public List<DocumentationObject> GetDocumentationsByNameNonCaseSensitive(string name, string host,
        DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
           .AddParameter("name", name)
           .AddParameter("host", host)
           .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
           .ExecuteForObjects<DocumentationObject>();
    }
    public List<DocumentationObject> GetDocumentationsByNameOrTitle(string nameOrTitle, string host,
        DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("name_or_title", nameOrTitle)
            .AddParameter("host", host)
            .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    public List<DocumentationObject> GetObjectsByLinkedSourceId(int linkedSourceId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("linked_source_id", linkedSourceId)
            .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    /// <summary>
    /// Runs without any parameters; the overload further down adds a licence-dependent condition to
    /// its query.
    /// </summary>
    public List<DocumentationWithObjectsCountObject> GetDocumentationsWithObjectsCount(DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .ExecuteForObjects<DocumentationWithObjectsCountObject>();
    }
    public List<DocumentationObject> GetDocumentationsWithoutGlossary(int? databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .SetCustomFieldsForSelect("", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    public List<DocumentationObject> GetDataByDomainWithoutGlossary(int domainId, bool includeNestedAreas, DbTransaction transaction = null)
    {
        // When includeNestedAreas is true, the factory's nested variant is used, so the query also
        // covers nested areas of the domain.
        var command = includeNestedAreas ? DocumentationSummaryViewCommandFactory.GetDomainCommandForNested() : DocumentationSummaryViewCommandFactory.GetDomainCommand();

        // CreateCommand runs SQL text built above rather than a query looked up by method name, so
        // these rows depend on the factory's output.
        return CreateCommand(command, transaction)
            .AddParameter("domain_id", domainId)
            .SetCustomFieldsForSelect("databases", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    public List<DocumentationObject> GetDataByAreaWithoutGlossary(int areaId, bool includeNestedAreas, DbTransaction transaction = null)
    {
        // Same selection as the domain method: the nested or flat area query, chosen by
        // includeNestedAreas.
        var command = includeNestedAreas ? DocumentationSummaryViewCommandFactory.GetAreaCommandForNested() : DocumentationSummaryViewCommandFactory.GetAreaCommand();

        return CreateCommand(command, transaction)
            .AddParameter("area_id", areaId)
            .SetCustomFieldsForSelect("databases", "CUSTOM_FIELDS")
            .ExecuteForObjects<DocumentationObject>();
    }
    public List<DocumentationWithObjectsCountObject> GetDocumentationsWithObjectsCount(bool hasReferenceDataLicense, DbTransaction transaction = null)
    {
        // True yields the condition "2=2", which always holds, and false yields "2=0", which never
        // holds, so one SQL text turns the guarded part on or off.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
           .AddCustomParameter("LOOKUP_LICENSE", hasReferenceDataLicense ? "2=2" : "2=0")
           .ExecuteForObjects<DocumentationWithObjectsCountObject>();
    }
    public bool CheckIfIsUserImportedDatabase(int? databaseId, DbTransaction transaction = null)
    {
        // Reads the "value" column of every row and returns true if any of them is true; an empty
        // result gives false.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<bool>("value")
            .Any(x => x);
    }
    public List<DocumentationForMenuObject> GetDocumentationsForMenu(int? databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForObjects<DocumentationForMenuObject>();
    }
    public List<DocumentationForMenuObject> GetDocumentationsForMenuForEnterprise(DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .ExecuteForObjects<DocumentationForMenuObject>();
    }
    public List<DocumentationForMenuObject> GetDocumentationsWithoutGlossaryForMenu(int? databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForObjects<DocumentationForMenuObject>();
    }
    public async Task<List<DocumentationForMenuObject>> GetDocumentationsWithoutGlossaryForMenuAsync(int? databaseId, DbTransaction transaction = null)
    {
        // Uses nameof for the same reason as the other async method, so the synchronous and async
        // calls run identical SQL.
        return await GetCommand(nameof(GetDocumentationsWithoutGlossaryForMenu), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForObjectsAsync<DocumentationForMenuObject>();
    }
    public List<string> GetTitleExistingNumbers(string newDatabaseBaseName, int? containerId = null, DbTransaction transaction = null)
    {
        // Only the base name is bound; containerId is not passed to the query. The result holds
        // the number column as strings.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_container_base_name", newDatabaseBaseName)
            .ExecuteForValues<string>("number");
    }
    public bool CheckIfTitleExists(string newDatabaseBaseName, DbTransaction transaction = null)
    {
        // Returns whether the query finds any match for the given base name, using the shared
        // existence helper.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_container_base_name", newDatabaseBaseName)
            .ExecuteForIfExistsManaged();
    }
    public string GetDocumentationTitle(int? databaseId, DbTransaction transaction = null)
    {
        // FirstOrDefault returns null when no row matches the id, so callers must handle a missing
        // title.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<string>("title")
            .FirstOrDefault();
    }
    public List<ObjectWithDefinitionParserDetails> GetDocumentationObjectsDefinitionParserDetails(int databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForObjects<ObjectWithDefinitionParserDetails>();
    }
    public List<IdType> GetDocumentationProcedures(int? databaseId, DbTransaction transaction = null)
    {
        // Each row's procedure_id (int) and object_type (string) columns are combined into one
        // IdType value.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<IdType, int, string>("procedure_id", "object_type");
    }
    public List<IdType> GetDocumentationTables(int? databaseId, DbTransaction transaction = null)
    {
        // Same two-column mapping as the procedures query, but reading table_id.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<IdType, int, string>("table_id", "object_type");
    }
    public List<string> GetDocumentationSchemas(int databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<string>("schema");
    }
    public List<string> GetSavedHostsForDatabaseType(string databaseType, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("type", databaseType)
            .ExecuteForValues<string>("host");
    }
    public List<string> GetSavedParamForDatabaseType(string databaseType, int paramNumber, DbTransaction transaction = null)
    {
        // The column name is built from the number: for example, paramNumber 3 gives "param3",
        // which is sent into the SQL text as PARAM and then read back as the result column. The
        // two uses must therefore match.
        string paramName = $"param{paramNumber}";
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("type", databaseType)
            .AddCustomParameter("PARAM", paramName)
            .ExecuteForValues<string>(paramName);
    }
    public string GetDocumentationType(int? databaseId, DbTransaction transaction = null)
    {
        // Returns null when the id matches no row.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<string>("type")
            .FirstOrDefault();
    }
    public bool GetIsCustomConnector(int? databaseId, DbTransaction transaction = null)
    {
        // If no row is found, FirstOrDefault on bool yields false, which looks the same as a
        // stored false.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<bool>("is_custom_connector")
            .FirstOrDefault();
    }
    /// <summary>
    /// The parameters are database names, not ids, and one collation string comes back per row.
    /// </summary>
    public List<string> GetDatabasesCollationByDatabasesIds(string sourceDatabaseName, string destinationDatabaseName, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("source_database_name", sourceDatabaseName)
            .AddParameter("destination_database_name", destinationDatabaseName)
            .ExecuteForValues<string>("collation_name");
    }
    public List<DocumentationForMenuObject> GetDatabaseDocumentationsForMenu(int? databaseId, DbTransaction transaction = null)
    {
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForObjects<DocumentationForMenuObject>();
    }
    public string GetDatabaseDefaultSchemaByDatabaseId(int databaseId, DbTransaction transaction = null)
    {
        // Returns null when the database has no row.
        return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", databaseId)
            .ExecuteForValues<string>("default_schema")
            .FirstOrDefault();
    }
    public bool HasNonSampleDocumentations(IEnumerable<string> sampleDocsNames, DbTransaction transaction = null)
    {
        // Each name is wrapped in single quotes with embedded quotes doubled, forming a
        // comma-separated literal list; for example, a and b's become 'a','b''s'. A null element
        // becomes an empty quoted literal.
        var allNamesString = string.Join(",", sampleDocsNames.Select(x => $"'{x?.Replace("'", "''")}'"));

        var count = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddCustomParameter("NAMES", allNamesString)
            .ExecuteScalarManaged<int?>();

        // The count is nullable, and a null count compared with 0 is false in C#, so a null scalar
        // means no non-sample documentations.
        return count > 0;
    }
}
