/*
 * Records the linked sources reported by the synchronize query as linked-source records for the
 * current database, and tries to tie each one to a known source database. SynchronizeLinkedSources
 * loads the incoming rows and the stored application-user records, then pairs each row with a
 * stored record. For each row it trims the connection details, fills in a missing source database,
 * builds an entity and then updates or creates the record. It writes the outcome back onto the
 * row. FindSourceDatabase looks up databases by name and host from the connection details, then
 * narrows the results by type and port.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Brivitro.Data.Base.Tools;
using Brivitro.DataProcessing.Classes;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Orchestration;

/// <summary>
/// Holds no state beyond the four collaborators set in the constructor, so each instance serves one
/// import run's parameters.
/// </summary>
internal class LinkedSourcesSynchronizer
{
    public LinkedSourcesSynchronizer(
        IImportUnitOfWork unitOfWork,
        ISynchronizeParameters synchronizationParameters,
        SynchronizeDatabaseBase synchronizeDatabaseQuery,
        IImportProgressManager progressManager
    )
    {
        ImportUnitOfWork = unitOfWork;
        SynchronizationParameters = synchronizationParameters;
        SynchronizeDatabaseQuery = synchronizeDatabaseQuery;
        ImportProgressManager = progressManager;
    }

    private IImportUnitOfWork ImportUnitOfWork { get; set; }
    private ISynchronizeParameters SynchronizationParameters { get; set; }
    private SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
    private IImportProgressManager ImportProgressManager { get; set; }

    public bool SynchronizeLinkedSources()
    {
        // The progress manager is optional; every call through it is null-conditional.
        ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingDataSources);

        try
        {
            var linkedSources = SynchronizeDatabaseQuery.GetLinkedSources();

            // A null result counts as success and leaves LinkedSourceRows untouched.
            if (linkedSources == null)
                return true;

            // The collection holds the same row objects as linkedSources, so the per-row changes
            // made below show through it.
            SynchronizationParameters.ImportDatabaseRow.LinkedSourceRows = new ObservableCollection<LinkedSourceRow>(linkedSources);

            var i = 0;
            // Stored records are read once before the loop and filtered to this DatabaseId and the
            // application-user source; every incoming row is matched against this list.
            var linkedSourceExistings = ImportUnitOfWork.LinkedSourcesOperations.GetLinkedSourcesForDocumentation(SynchronizationParameters.DatabaseId,
                                           UserTypeEnum.TypeToString(UserTypeEnum.UserType.ApplicationUser));

            foreach (var linkedSource in linkedSources)
            {
                if (linkedSource.ConnectionDetails != null)
                {
                    // Details with blank values are dropped before sensitivity filtering, source
                    // lookup and JSON serialization, and the trimmed list replaces the row's own.
                    linkedSource.ConnectionDetails = linkedSource.ConnectionDetails
                        .Where(x => !string.IsNullOrWhiteSpace(x.Value))
                        .ToList();
                }

                // Rows without an ExternalId match by Name, but only against stored records that
                // also lack an ExternalId. Otherwise the ExternalId must match exactly. The first
                // match wins.
                LinkedSources linkedSourceExisting = string.IsNullOrEmpty(linkedSource.ExternalId)
                    ? linkedSourceExistings.FirstOrDefault(x => string.IsNullOrEmpty(x.ExternalId) && x.Name == linkedSource.Name)
                    : linkedSourceExistings.FirstOrDefault(x => x.ExternalId == linkedSource.ExternalId);

                i++;
                // The counter is 1-based, so the second of five rows reports "Retrieving 2 data
                // source of 5".
                ImportProgressManager?.UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask.SchemaExtraction,
                    $"Retrieving {i} data source of {linkedSources.Count}");

                // Runs before FindSourceDatabase and ToJson, so removed properties are neither
                // used for lookup nor stored.
                RemoveSensitiveData(linkedSource);

                if (!linkedSource.SourceDatabaseId.HasValue || linkedSource.SourceDatabaseId <= 0)
                {
                    // A positive incoming id is kept as is. Otherwise a lookup result is
                    // preferred, then the stored record's value, and null if neither exists.
                    linkedSource.SourceDatabaseId = FindSourceDatabase(linkedSource) ?? linkedSourceExisting?.SourceDatabaseId;
                }

                string descriptionString = PrepareValue.ToString(linkedSource?.Description);

                LinkedSources objLinkedSource = new()
                {
                    Name = linkedSource.Name,
                    ExternalId = linkedSource.ExternalId,
                    DatabaseId = linkedSource.DatabaseId,
                    Source = UserTypeEnum.TypeToString(UserTypeEnum.UserType.ApplicationUser),
                    SourceDatabaseId = linkedSource.SourceDatabaseId,
                    SqlDialect = linkedSource.SqlDialect.ToString(),
                    ConnectionDetails = ConnectionDetailRowBase.ToJson(linkedSource.ConnectionDetails) ?? string.Empty,
                    DefaultSchema = linkedSource.DefaultSchema,
                    Description = PrepareValue.FixDescription(descriptionString),
                    DescriptionPlain = descriptionString,
                    DescriptionSearch = descriptionString?.ToLower(),
                    Status = "A",
                    CreatedBy = LoginStrategy.GetUserName(),
                    ModifiedBy = LoginStrategy.GetUserName(),
                };

                // Takes the stored id so CheckEqual compares like with like, and copies it onto
                // the row so callers see the persisted id.
                if (linkedSourceExisting != null)
                {
                    objLinkedSource.LinkedSourceId = linkedSourceExisting.LinkedSourceId;
                    linkedSource.Id = linkedSourceExisting.LinkedSourceId;
                    if (!CheckEqual(objLinkedSource, linkedSourceExisting))
                    {
                        ImportUnitOfWork.LinkedSourcesOperations.UpdateLinkedSource(objLinkedSource, LoginStrategy.GetUserName());
                        linkedSource.StateBeforeSynchronization = SynchronizeStateEnum.SynchronizeState.updated;
                    }
                    else
                        linkedSource.StateBeforeSynchronization = SynchronizeStateEnum.SynchronizeState.UpToDate;
                }
                else
                {
                    // A non-positive id marks the row as ERROR and leaves its Id unchanged; the
                    // loop continues with the next row.
                    int id = ImportUnitOfWork.LinkedSourcesOperations.CreateLinkedSource(objLinkedSource);

                    if (id > 0)
                    {
                        linkedSource.StateBeforeSynchronization = SynchronizeStateEnum.SynchronizeState.Added;
                        linkedSource.Id = id;
                    }
                    else
                    {
                        linkedSource.StateBeforeSynchronization = SynchronizeStateEnum.SynchronizeState.ERROR;
                    }
                }
            }

            return true;
        }
        catch (Exception)
        {
            // Any exception stops the remaining rows. Calls already made for earlier rows stay
            // made, and the caller only sees false.
            return false;
        }
    }

    /// <summary>
    /// Names are matched case-insensitively. The first connection detail, in the details' own
    /// order, whose name is in the list is used; the array order gives no priority.
    /// </summary>
    private static readonly string[] dbNameProperties = ["name", "database", "dbName", "database_name", "databaseName", "Initial Catalog", "InitialCatalog", "location", "db"];
    private static readonly string[] hostProperties = ["host", "hostname", "server", "Data Source", "DataSource"];
    private static readonly string[] dbTypeProperties = ["type", "dbms"];
    private static readonly string[] portProperties = ["port"];
    private static readonly char[] portSeparators = [':', ','];

    public int? FindSourceDatabase(LinkedSourceRow linkedSourceRow)
    {
        try
        {
            var dbNameDetail = FindProperty(linkedSourceRow, dbNameProperties);
            if (dbNameDetail == null) return null;

            var hostDetail = FindProperty(linkedSourceRow, hostProperties);
            if (hostDetail == null) return null;

            // Quotes and whitespace are removed before splitting on ':' or ','. For example,
            // "\"db.local,5432\"" gives host db.local and port 5432.
            var parts = CleanValue(hostDetail.Value).Split(portSeparators, StringSplitOptions.RemoveEmptyEntries);
            var host = parts.Any() ? parts[0] : string.Empty;

            var databaseData = ImportUnitOfWork.LinkedSourcesOperations.GetDatabases(CleanValue(dbNameDetail.Value), host);

            // Each filter below can empty the list, in which case the result is null rather than a
            // looser match.
            if (!databaseData.Any()) return null;
            databaseData = FilterByPropertyIfPossible(linkedSourceRow, databaseData, dbTypeProperties, x => x.Type);

            // A port inside the host value takes precedence; the separate port property is
            // consulted only when the host had no second part.
            if (parts.Length > 1)
            {
                databaseData = FilterByValue(databaseData, parts[1], x => x.Port?.ToString());
            }
            else
            {
                databaseData = FilterByPropertyIfPossible(linkedSourceRow, databaseData, portProperties, x => x.Port?.ToString());
            }

            return databaseData.FirstOrDefault()?.DatabaseId;
        }
        catch
        {
            return null;
        }
    }

    private static IConnectionDetailRow FindProperty(LinkedSourceRow linkedSourceRow, string[] propertyNames)
    {
        if (linkedSourceRow is not { ConnectionDetails: { } connectionDetails })
            return null;

        // A null row or null details returns null above. An empty match also yields null, through
        // FirstOrDefault.
        var query = connectionDetails.Where(x => propertyNames.Any(y => string.Equals(x.Property, y, StringComparison.OrdinalIgnoreCase)));

        if (query == null)
            return null;

        return query.FirstOrDefault();
    }

    /// <summary>
    /// Trims whitespace first and then surrounding double quotes, so "  \"Sales\" " becomes Sales;
    /// null or empty gives an empty string.
    /// </summary>
    private static string CleanValue(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;

        return value.Trim().Trim('"');
    }

    /// <summary>
    /// Leaves the list unchanged when the property is missing or empty. Otherwise the filter is
    /// applied even if it leaves nothing.
    /// </summary>
    private static List<Databases> FilterByPropertyIfPossible(LinkedSourceRow linkedSourceRow, List<Databases> databaseData, string[] filterProperties, Func<Databases, string> field)
    {
        var detail = FindProperty(linkedSourceRow, filterProperties);
        if (!string.IsNullOrEmpty(detail?.Value))
        {
            return FilterByValue(databaseData, detail.Value, field);
        }
        return databaseData;
    }

    /// <summary>
    /// Returns a new list of entries whose selected field equals the value ignoring case; entries
    /// with a null field never match.
    /// </summary>
    private static List<Databases> FilterByValue(List<Databases> databaseData, string value, Func<Databases, string> field)
    {
        return databaseData
        .Where(x => string.Equals(field(x), value, StringComparison.OrdinalIgnoreCase))
        .ToList();
    }

    /// <summary>
    /// Filters in place on the row and returns the same instance; a null row or null details is
    /// passed through.
    /// </summary>
    public static LinkedSourceRow RemoveSensitiveData(LinkedSourceRow linkedSource)
    {
        HashSet<string> sensitiveWords = ["account", "user", "login", "password", "auth", "token", "key", "encryptedcredential"];
        HashSet<string> safeSensitiveWordsContexts = ["storage account"];

        if (linkedSource?.ConnectionDetails != null)
        {
            linkedSource.ConnectionDetails = linkedSource.ConnectionDetails.Where(c => !IsSensitiveProperty(c.Property, sensitiveWords, safeSensitiveWordsContexts)).ToList();
        }
        return linkedSource;
    }

    /// <summary>
    /// Matching is by lowercase substring, and a null property is kept. "Storage Account Name" is
    /// kept because it contains "storage account". "StorageAccountName" is removed: it contains
    /// "account" but lacks the space, so the safe context does not match.
    /// </summary>
    private static bool IsSensitiveProperty(string property, HashSet<string> sensitiveWords, HashSet<string> safeSensitiveWordsContexts)
    {
        if (property == null) return false;

        var lowercasedProperty = property.ToLower();

        return sensitiveWords.Any(w => lowercasedProperty.Contains(w)) && !safeSensitiveWordsContexts.Any(w => lowercasedProperty.Contains(w));
    }
    /// <summary>
    /// ConnectionDetails is compared as its serialized JSON string. Status, CreatedBy, ModifiedBy,
    /// DescriptionPlain and DescriptionSearch are not compared, so changes only there never trigger
    /// an update.
    /// </summary>
    private static bool CheckEqual(LinkedSources obj1, LinkedSources obj2)
    {
        if (obj1.LinkedSourceId == obj2.LinkedSourceId
            && obj1.Name == obj2.Name
            && obj1.ExternalId == obj2.ExternalId
            && obj1.DatabaseId == obj2.DatabaseId
            && obj1.Source == obj2.Source
            && obj1.SourceDatabaseId == obj2.SourceDatabaseId
            && obj1.SqlDialect == obj2.SqlDialect
            && obj1.ConnectionDetails == obj2.ConnectionDetails
            && obj1.DefaultSchema == obj2.DefaultSchema
            && obj1.Description == obj2.Description)
            return true;

        return false;
    }

}
