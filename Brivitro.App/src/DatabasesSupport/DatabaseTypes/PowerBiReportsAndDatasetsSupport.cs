/*
 * Describes the Power BI service as a source for the database-support layer, covering reports,
 * datasets and dashboards. Capability flags tell import and UI code what applies: relations,
 * linked sources and report usage are on, while schemas, DDL, triggers and comment export are off.
 * The workspace list comes from the Power BI API client's groups. Version, DBMS version and server
 * time are answered with constants or the local clock, with no round trip to the service.
 * Operations the flags rule out throw NotSupportedException. Synchronization goes through the
 * base-class hook, which returns a SynchronizePowerBi built from the given parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class PowerBiReportsAndDatasetsSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared, IPowerBiSupport
    {
        public bool CanImportDependencies => false;
        public bool CanCreateImportCommand => true;
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => true;
        public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public string ExportToDatabaseButtonDescription => "Export comments to database";
        public string EmptyScriptMessage => "The script is not available. This could be caused by lack of privileges at the time of import.";
        public bool HasExtendedPropertiesExport => false;
        public bool HasSslSettings => false;
        public virtual string HostPlaceholder => null;
        public bool IsSchemaType => false;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.PowerBi;
        /// <summary>
        /// Always true, so every import of this source is a full reimport rather than an
        /// incremental one.
        /// </summary>
        public bool ShouldForceFullReimport => true;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public System.Drawing.Image TypeImage => Resources.Resources.power_bi_16;
        public System.Drawing.Image TypeUserImage => Resources.Resources.power_bi_user_16;
        public LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset;
        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => true;
        public bool IsImportingUniqueConstraints => false;

        /// <summary>
        /// Linked sources are both read and attached to the imported objects, per the next flag.
        /// </summary>
        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        /// <summary>
        /// Virtual and fixed, so it reports this type without touching the connection or version
        /// argument.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
            => SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDataset;

        /// <summary>
        /// Throws, in line with CanExportExtendedPropertiesOrComments being false.
        /// </summary>
        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId,
            ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
            => throw new NotSupportedException();

        /// <summary>
        /// Lists workspace names, which stand in for databases here, even though CanGetDatabases is
        /// false and the string-based GetDatabases throws. The method contains no await, so the API
        /// call runs synchronously on the caller's thread. Any failure ends with a null result,
        /// never an empty list.
        /// </summary>
        public async Task<List<string>> GetDatabasesAsync(DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, PowerBiConnectionObject connection,
            IExceptionHandler exceptionHandler,
            AzureAuthenticationSettings settings)
        {
            try
            {
                // GetGroups returns the groups (workspaces) the signed-in client can see. If
                // connection is null, result is null and the next line throws, which leads into
                // the catch branch.
                var result = connection?.PowerBIClient.Groups.GetGroups();
                return result.Value.Select(x => x.Name).ToList();
            }
            catch (Exception e)
            {
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                // Shows the inner exception's message when there is one, and otherwise the outer
                // one. This happens after the wait form is hidden.
                exceptionHandler?.ShowMessageBox("Unable to connect to Power BI service." +
                    Environment.NewLine + Environment.NewLine + (e?.InnerException?.Message ?? e?.Message));
                // Null signals failure to the caller after the user has already been shown the
                // error.
                return null;
            }
        }

        /// <summary>
        /// Throws, matching CanGetDatabases being false; workspace listing goes through
        /// GetDatabasesAsync instead.
        /// </summary>
        public List<string> GetDatabases(string connectionString, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, string name, string warehouse,
            IImportExceptionHandler exceptionHandler) => throw new NotSupportedException();

        /// <summary>
        /// Constant values stand in for a version, since none is queried from the service;
        /// GetVersion likewise returns Version 1, Update 1.
        /// </summary>
        public string GetDbmsVersion(object connection) => "1";

        public List<string> GetExtendedProperties(object connection, string host = null,
            List<string> schemas = null) => throw new NotSupportedException();

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId,
            ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) => throw new NotSupportedException();

        public string GetFriendlyDisplayNameForImport(bool isLite) => FriendlyDisplayName;

        /// <summary>
        /// Uses the local machine clock instead of asking the service for its time.
        /// </summary>
        public DateTime? GetServerTime(object connection) => DateTime.Now;

        /// <summary>
        /// Base-class hook that supplies the Power BI synchronization query object for the given
        /// parameters.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) => new SynchronizePowerBi(synchronizeParameters);

        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.PowerBi;

        public DatabaseVersionUpdate GetVersion(object connection) => new DatabaseVersionUpdate { Version = 1, Update = 1 };

        public ConnectionBase GetXmlConnectionModel() => new PowerBiReportsAndDatasetsConnection();

        /// <summary>
        /// Always reports success and leaves elements unchanged, so no element preparation happens
        /// for this source.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, DevExpress.XtraEditors.ButtonEdit elementsButtonEdit, DevExpress.XtraEditors.LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler) => true;

        /// <summary>
        /// Shows only the exception message in a modal error box owned by owner, with an OK button.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) => GeneralMessageBoxesHandling.Show(ex.Message,
            "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);

        public bool ShouldSynchronizeComputedFormula(object connection) => false;

        /// <summary>
        /// Filtering offers exactly three object kinds: reports, datasets and dashboards.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Report,
            FilterObjectTypeEnum.FilterObjectType.Dataset, FilterObjectTypeEnum.FilterObjectType.PowerBiDashboard };

        public bool ShouldSynchronizeParameters(object connection) => false;

        /// <summary>
        /// Throws for every call, so callers must not validate databases through this support.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message) => throw new NotSupportedException();
    }
}
