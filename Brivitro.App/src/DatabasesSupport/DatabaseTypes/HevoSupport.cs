/*
 * Connects Hevo to the app's database-support layer: most capability flags are fixed at false,
 * several members throw NotSupportedException, and the version and server-time lookups return
 * fixed or local values. The one live data path is reading pipelines. GetDatabases calls
 * GetPipelines, which builds a HevoApiCaller from the connection string and blocks on the async
 * GetAllPipelines call. GetPipelines also turns library exceptions into standard .NET exceptions
 * or HevoException. Synchronization goes to SynchronizeHevo through
 * GetSynchronizeModelFromSupport, and both the public and the explicit interface
 * GetXmlConnectionModel return a new HevoConnection.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Hevo;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine.Xml.Connections;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Hevo;
using Brivitro.Hevo.ApiManager;
using Brivitro.Hevo.Models.Final;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.SourcesSupports.Factories;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes;

internal class HevoSupport : DatabaseSupportBase, IDatabaseSupport
{
    /// <summary>
    /// The factory is asked again on every read of this property. The as cast gives null, not an
    /// exception, if the factory returns some other type.
    /// </summary>
    private HevoConnectionsSupport ConnectionsSupport => ConnectionsSupportFactory.GetConnectionsSupport(DatabaseType) as HevoConnectionsSupport;
    public bool CanCreateImportCommand => true;

    public bool CanExportExtendedPropertiesOrComments => false;

    public bool CanFilterBySchema => false;

    public bool CanGetDatabases => true;

    public bool CanImportToCustomFields => false;

    /// <summary>
    /// Reading this getter throws, as do ExportToDatabaseButtonDescription and
    /// TypeOfExportToDatabase, so any caller that reads them for a Hevo source fails.
    /// </summary>
    public string ChooseObjectPageDescriptionText => throw new NotSupportedException();

    public string ExportToDatabaseButtonDescription => throw new NotSupportedException();

    public string EmptyScriptMessage => string.Empty;

    public bool HasExtendedPropertiesExport => false;

    public bool CanImportDependencies => false;

    public bool HasSslSettings => false;

    public bool IsSchemaType => false;

    public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Hevo;

    public bool ShouldForceFullReimport => false;

    public bool SupportsReadingExternalDependencies => false;

    public bool SupportsReadingDefinitionsFromSeparateQueries => false;

    public Image TypeImage => Resources.Resources.hevo_16;
    public Image TypeUserImage => Resources.Resources.hevo_16_user;

    public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
    public bool CanGenerateDDLScript => false;

    public string HostPlaceholder => null;

    protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Hevo;
    public bool HasEnabledProfiling => false;

    public bool IsImportingTriggers => false;

    public bool IsImportingRelations => false;

    public bool IsImportingUniqueConstraints => false;

    /// <summary>
    /// Linked sources are imported and assigned to objects, while triggers, relations and unique
    /// constraints are not.
    /// </summary>
    public bool IsImportingLinkedSources => true;

    public bool IsAssigningLinkedSourcesToObjects => true;

    public bool CanImportRowCountAndStatistics => false;
    public bool CanImportReportsUsage => false;

    /// <summary>
    /// The connection and version arguments are ignored; Hevo is returned without any check.
    /// </summary>
    public Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
    {
        return Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Hevo;
    }

    private HevoApiCaller GetApiCaller(string connectionString)
    {
        // The fourth part of the connection string is not used here. API key, secret and base URL
        // are all required, so the check fails before any request is sent.
        var (apiKey, apiSecret, urlBase, _) = HevoConnectionsSupport.DeserializeConnectionString(connectionString);
        
        // Fails on null as well as empty values.
        if (string.IsNullOrEmpty(apiKey) || string.IsNullOrEmpty(apiSecret) || string.IsNullOrEmpty(urlBase))
        {
            throw new ArgumentException("Invalid connection parameters.");
        }

        // The shared command timeout is read each time a caller is built, so a change to it
        // applies from the next request on.
        int timeout = Brivitro.Import.Tools.SqlCommands.CommandsWithTimeout.Timeout;

        return new HevoApiCaller(apiKey, apiSecret, urlBase, timeout);
    }

    public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// The splash screen, name, warehouse and exception handler are not used. Each pipeline's Id
    /// becomes one string, so a pipeline with Id 42 gives "42", and any exception from GetPipelines
    /// passes through unchanged.
    /// </summary>
    public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
    {
        return GetPipelines(connectionString).Select(pipeline => pipeline.Id.ToString()).ToList();
    }

    public List<HevoPipelineInfo> GetPipelines(string connectionString)
    {
        try
        {
            // Blocks until the async call finishes. ConfigureAwait(false) lets the continuation
            // run off the captured context, so a UI thread waiting here does not deadlock.
            List<HevoPipelineInfo> pipelines = GetApiCaller(connectionString).GetAllPipelines().ConfigureAwait(false).GetAwaiter().GetResult();
            return pipelines;
        }
        catch (ArgumentOutOfRangeException ex)
        {
            // Any ArgumentOutOfRangeException raised in the try block is reported as a timeout
            // problem, whether it comes from building the caller or from the request.
            throw new InvalidOperationException("Invalid timeout value.", ex);
        }
        catch (UnauthorizedException uaEx)
        {
            throw new UnauthorizedAccessException("Invalid credentials provided.", uaEx);
        }
        catch (NotFoundException nfEx)
        {
            throw new KeyNotFoundException("Pipelines not found.", nfEx);
        }
        catch (TooManyRequestsException tmrEx)
        {
            throw new InvalidOperationException("Too many requests sent to the server.", tmrEx);
        }
        catch (TaskCanceledException tcEx)
        {
            //The user cancel the operation or task was timeout
            string cancellationReason = tcEx.CancellationToken.IsCancellationRequested ? "The operation was canceled by the user." : "The operation timed out.";
            // A timeout gives a message such as "Task Canceled: The operation timed out. Details:
            // " followed by the original message. This catch must come before the general
            // Exception catch, or that catch would take it.
            throw new HevoException("Task Canceled: " + cancellationReason + " Details: " + tcEx.Message, tcEx);
        }
        catch (Exception ex)
        {
            // Also catches the ArgumentException from GetApiCaller, because that call sits inside
            // the try. Missing credentials therefore surface as "An error occurred while fetching
            // pipelines. Details: Invalid connection parameters."
            throw new HevoException("An error occurred while fetching pipelines. Details: " + ex.Message, ex);
        }
    }

    public string GetDbmsVersion(dynamic connection)
    {
        // A fixed string, not a value read from Hevo.
        return "VERSION";
    }

    public List<string> GetExtendedProperties(dynamic connection, string host = null, List<string> schemas = null)
    {
        return [];
    }

    public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
    {
        return [];
    }

    public string GetFriendlyDisplayNameForImport(bool isLite)
    {
        return FriendlyDisplayName;
    }

    public DateTime? GetServerTime(dynamic connection)
    {
        // The local machine's UTC clock, not a time reported by Hevo.
        return DateTime.UtcNow;
    }

    protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
    {
        return new SynchronizeHevo(synchronizeParameters);
    }

    public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
    {
        return Brivitro.Data.Commands.Enums.DatabaseType.Hevo;
    }

    public DatabaseVersionUpdate GetVersion(dynamic connection)
    {
        // All parts are zero, so the version is 0.0.0.
        return new DatabaseVersionUpdate()
        {
            Build = 0,
            Update = 0,
            Version = 0
        };
    }

    public Brivitro.Import.Tools.CommandLine.Xml.Connections.ConnectionBase GetXmlConnectionModel()
    {
        return new HevoConnection();
    }

    /// <summary>
    /// Leaves elements untouched and always reports success.
    /// </summary>
    public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
    {
        return true;
    }

    public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
    {
        
    }

    public bool ShouldSynchronizeComputedFormula(dynamic connection)
    {
        return false;
    }

    /// <summary>
    /// A new array of the five Hevo object kinds is built on each call.
    /// </summary>
    public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.HevoSources,
        FilterObjectTypeEnum.FilterObjectType.HevoTransformations, FilterObjectTypeEnum.FilterObjectType.HevoDatasets,
        FilterObjectTypeEnum.FilterObjectType.HevoMappings, FilterObjectTypeEnum.FilterObjectType.HevoDestinations };

    public bool ShouldSynchronizeParameters(dynamic connection)
    {
        return false;
    }

    public bool ValidateDatabase(string connectionString, string name, ref string message)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Calls made through IDatabaseSupport reach this explicit implementation. Like the public
    /// method, it returns a fresh HevoConnection.
    /// </summary>
    Brivitro.Import.Tools.CommandLine.Xml.Connections.ConnectionBase IDatabaseSupport.GetXmlConnectionModel()
    {
        return new HevoConnection();
    }
}
