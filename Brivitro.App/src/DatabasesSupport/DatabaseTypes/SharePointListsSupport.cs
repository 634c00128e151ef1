/*
 * Adds SharePoint Lists as a source type in the application's database-support framework. Fixed
 * flags and text tell callers which import, export and editing features apply to this type. Most
 * version, time and preparation queries return constants and never contact SharePoint.
 * Synchronization goes through the base-class hook, which builds a SynchronizeSharePointLists
 * model. The only method that does remote work lists sites through a Microsoft Graph client.
 * Several members throw NotSupportedException and pair with flags set to false, such as
 * CanGetDatabases and CanExportExtendedPropertiesOrComments.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.SharePointLists;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.CustomMessageBox;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Helpers.Sharepoint;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Graph.Models;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Tools;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes;

/// <summary>
/// The DatabaseType override below names this type for the base class, while the interface members
/// are implemented directly here.
/// </summary>
internal class SharePointListsSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared, ISharePointSupport
{

    public bool CanImportDependencies => false;
    public bool CanImportRowCountAndStatistics => false;

    public bool CanCreateImportCommand => true;

    public bool CanExportExtendedPropertiesOrComments => false;

    public bool CanFilterBySchema => false;

    public bool CanGetDatabases => false;

    public bool CanImportToCustomFields => false;

    public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";

    public string ExportToDatabaseButtonDescription => "Export comments to database";
    
    public string EmptyScriptMessage => "The script is not available. This could be caused by lack of privileges at the time of import.";

    public bool HasExtendedPropertiesExport => false;

    public bool HasSslSettings => false;

    /// <summary>
    /// Returns null, so no host hint text is supplied; it is virtual so a derived type can supply
    /// one.
    /// </summary>
    public virtual string HostPlaceholder => null;

    public bool IsSchemaType => false;

    public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SharePoint;

    /// <summary>
    /// Set to true for this type, so callers are told to reimport everything rather than only the
    /// changes.
    /// </summary>
    public bool ShouldForceFullReimport => true;

    public bool SupportsReadingExternalDependencies => false;

    public bool SupportsReadingDefinitionsFromSeparateQueries => false;

    public System.Drawing.Image TypeImage => Brivitro.Resources.Resources.sharepoint_16;

    public System.Drawing.Image TypeUserImage => Brivitro.Resources.Resources.sharepoint_user_16;
    
    public LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;

    protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType => Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SharePointLists;

    public bool CanGenerateDDLScript => false;

    public bool IsImportingTriggers => false;

    public bool IsImportingRelations => true;

    public bool IsImportingUniqueConstraints => false;

    public bool IsImportingLinkedSources => true;

    public bool IsAssigningLinkedSourcesToObjects => true;

    public bool CanImportReportsUsage => false;

    /// <summary>
    /// Ignores both the connection and the version it is given, and always returns SharePointLists,
    /// so no version or type mismatch can ever come from here.
    /// </summary>
    public virtual Shared.Enums.SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, System.Windows.Forms.Form owner = null) => Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.SharePointLists;

    public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, System.Windows.Forms.Form owner = null) => throw new NotSupportedException();

    public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler) => throw new NotSupportedException();

    /// <summary>
    /// A constant that matches the major version returned by GetVersion.
    /// </summary>
    public string GetDbmsVersion(object connection) => "1";

    public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) => throw new NotSupportedException();

    public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) => throw new NotSupportedException();

    public string GetFriendlyDisplayNameForImport(bool isLite) => FriendlyDisplayName;

    /// <summary>
    /// Returns the local machine's clock in local time, not a time read from SharePoint; the
    /// connection is ignored.
    /// </summary>
    public DateTime? GetServerTime(object connection) => DateTime.Now;

    protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) => new SynchronizeSharePointLists(synchronizeParameters);

    public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.SharePointLists;

    /// <summary>
    /// A fixed version 1, update 1, whatever connection is passed.
    /// </summary>
    public DatabaseVersionUpdate GetVersion(object connection) => new DatabaseVersionUpdate
    {
        Version = 1,
        Update = 1,
    };

    public ConnectionBase GetXmlConnectionModel() => new SharePointListsConnection();

    /// <summary>
    /// Leaves the ref elements untouched and always reports success, so callers go on with their
    /// own element list.
    /// </summary>
    public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler) => true;

    /// <summary>
    /// Only the outer exception message is shown, and name and warehouse are ignored; GetDatabases
    /// below shows the inner message first.
    /// </summary>
    public void ProcessException(Exception ex, string name, string warehouse, System.Windows.Forms.Form owner = null)
    {

        GeneralMessageBoxesHandling.Show(ex.Message,
            "Error", icon: MessageBoxIcon.Error, owner: owner);
    }

    public bool ShouldSynchronizeComputedFormula(object connection) => false;

    public bool ShouldSynchronizeParameters(object connection) => false;

    public bool ValidateDatabase(string connectionString, string name, ref string message) => throw new NotSupportedException();

    /// <summary>
    /// Lists SharePoint sites. Both the success path and the failure path return a non-null list,
    /// so an empty result can mean either that there are no sites or that an error occurred.
    /// </summary>
    public List<Site> GetDatabases(SplashScreenManager splashScreenManager, object connection, IExceptionHandler exceptionHandler, AzureAuthenticationSettings settings)
    {
        try
        {
            // `as` gives null when the connection is some other type. The null-conditional below
            // then falls back to a new connection built from the Azure settings and
            // SharepointListsConsts.Scopes.
            SharePointConnectionObject sharePointConnection = connection as SharePointConnectionObject;
            var service = SharePointListsHelper.GetSitesCollection(sharePointConnection?.GraphServiceClient ?? new SharePointConnectionObject(settings, SharepointListsConsts.Scopes).GraphServiceClient);
            // A null response, or a response whose Value is null, becomes an empty list.
            return service?.Value ?? new List<Site>();
        }
        catch (Exception ex)
        {
            // The wait form is hidden before the error is shown; with a null manager this step is
            // skipped.
            if (splashScreenManager != null)
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
            // Shows the inner exception's message when there is one, otherwise the outer one. With
            // a null handler the error is not shown at all and the caller just gets the empty
            // list.
            exceptionHandler?.ShowMessageBox("Unable to connect to Power BI service." + System.Environment.NewLine + System.Environment.NewLine + (ex?.InnerException?.Message ?? ex?.Message), "Error");
            return new List<Site>();
        }
    }
}
