/*
 * Plugs Azure Synapse Pipelines into the shared database-support framework as a fixed capability
 * profile: flag properties switch off DDL scripts, comment export, schema filtering, database
 * listing and statistics, while full reimport and linked sources are switched on. Version, DBMS
 * name and server time are constants or taken locally, without asking the service. Synchronization
 * is delegated to SynchronizeAzureSynapsePipelines through the base class hook. For picking a
 * source, the three Azure browse methods form a chain through the ArmClient of an
 * AzureSynapsePipelinesConnectionObject: a subscription id from GetSubscriptions feeds
 * GetResourceGroups, whose resource group id feeds GetWorkspaces. Each of the three returns null
 * on failure after hiding the wait form and showing an error box.
 */
using Azure.ResourceManager.Resources;
using Azure.ResourceManager.Synapse;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.AzureSynapsePipelines;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Helpers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class AzureSynapsePipelinesSupport : DatabaseSupportBase, IDatabaseSupport, IAzureSynapsePipelinesSupport
    {
        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        public string ChooseObjectPageDescriptionText { get { return "Choose which objects' comments to export to the database."; } }
        public string ExportToDatabaseButtonDescription { get { return "Export comments to database"; } }
        public string EmptyScriptMessage { get { return "The script is not available."; } }

        public bool HasExtendedPropertiesExport => false;

        public bool CanImportDependencies => false;

        public bool HasSslSettings => false;

        public string HostPlaceholder => null;

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.AzureSynapsePipelines;

        /// <summary>
        /// Every import of this type rebuilds the whole model rather than applying incremental
        /// changes.
        /// </summary>
        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public Image TypeImage => Resources.Resources.azure_synapse_pipelines_16;
        public Image TypeUserImage => Resources.Resources.azure_synapse_pipelines_user_16;

        /// <summary>
        /// Reading this property throws, so any caller must avoid it for this type; no
        /// export-to-database object type exists here.
        /// </summary>
        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotImplementedException();

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines;

        /// <summary>
        /// Skips any real version check and always reports this type, so the version argument and
        /// the connection are ignored.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines;
        }

        /// <summary>
        /// Throws on every call; CanExportExtendedPropertiesOrComments and
        /// HasExtendedPropertiesExport are both false for this type.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotImplementedException();
        }

        public string GetDbmsVersion(object connection)
        {
            return "Azure Synapse Pipelines";
        }

        /// <summary>
        /// Returns the same single-entry list, "Path", for any connection, host or schema filter,
        /// so no call reaches Azure.
        /// </summary>
        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>()
            {
                "Path"
            };
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotImplementedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return "Azure Synapse Pipelines";
        }

        /// <summary>
        /// Uses the local machine's UTC clock, not the service's clock, since the connection is not
        /// queried.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.UtcNow;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeAzureSynapsePipelines(synchronizeParameters);
        }

        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.AzureSynapsePipelines;
        }

        /// <summary>
        /// A constant 1.1.1 version, the same for any connection.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate()
            {
                Build = 1,
                Update = 1,
                Version = 1
            };
        }

        public Brivitro.Import.Tools.CommandLine.Xml.Connections.ConnectionBase GetXmlConnectionModel()
        {
            return new AzureSynapsePipelinesConnection();
        }

        /// <summary>
        /// Leaves the elements list and the editor controls untouched and reports success.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// Only the exception's own message is shown; the name and warehouse arguments are not
        /// used.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }

        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// The object types offered for filtering, in this order: pipelines, datasets, runtime
        /// sources and runtime sinks.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Pipeline,
            FilterObjectTypeEnum.FilterObjectType.Dataset, FilterObjectTypeEnum.FilterObjectType.RuntimeSources,
            FilterObjectTypeEnum.FilterObjectType.RuntimeSinks };

        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }

        /// <summary>
        /// Accepts any connection string and leaves the message unchanged.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }

        /// <summary>
        /// Throws on every call; CanGetDatabases is false, so workspaces are reached through
        /// GetSubscriptions, GetResourceGroups and GetWorkspaces instead.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            throw new NotImplementedException();
        }

        public List<SubscriptionResource> GetSubscriptions(SplashScreenManager splashScreenManager, object connection, Form owner = null)
        {
            try
            {
                // A connection of any other type becomes null here, so the method returns null
                // without an error message.
                var connectionObject = connection as AzureSynapsePipelinesConnectionObject;
                // GetAll yields a lazily paged Azure collection; ToList forces every page request
                // inside the try so network and auth failures reach the catch.
                return connectionObject?.ArmClient.GetSubscriptions().GetAll().ToList();
            }
            catch (Exception e)
            {
                // The wait form is hidden first so the error box is not covered by it.
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                // The inner exception's message is preferred because it usually carries the
                // underlying Azure or auth error text.
                GeneralMessageBoxesHandling.Show("Unable to connect to Azure Synapse service." + Environment.NewLine + Environment.NewLine +
                    (e.InnerException?.Message ?? e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
                return null;
            }
        }

        public List<ResourceGroupResource> GetResourceGroups(string subscriptionId, SplashScreenManager splashScreenManager, object connection, Form owner = null)
        {
            try
            {
                var connectionObject = connection as AzureSynapsePipelinesConnectionObject;
                // Get(subscriptionId) makes a request and throws if the subscription is missing or
                // inaccessible, so an unknown id also lands in the catch and returns null.
                return connectionObject?.ArmClient.GetSubscriptions().Get(subscriptionId).Value.GetResourceGroups().GetAll().ToList();
            }
            catch (Exception e)
            {
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                GeneralMessageBoxesHandling.Show("Unable to connect to Azure Synapse service." + Environment.NewLine + Environment.NewLine +
                    (e.InnerException?.Message ?? e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
                return null;
            }
        }

        public List<SynapseWorkspaceResource> GetWorkspaces(Azure.Core.ResourceIdentifier resourceGroupId, SplashScreenManager splashScreenManager, object connection, Form owner = null)
        {
            try
            {
                var connectionObject = connection as AzureSynapsePipelinesConnectionObject;
                // GetResourceGroupResource only builds a client from the identifier; the request
                // happens in GetAll and ToList, so a bad id fails there and is caught.
                return connectionObject?.ArmClient.GetResourceGroupResource(resourceGroupId).GetSynapseWorkspaces().GetAll().ToList();
            }
            catch (Exception e)
            {
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                GeneralMessageBoxesHandling.Show("Unable to connect to Azure Synapse service." + Environment.NewLine + Environment.NewLine +
                    (e.InnerException?.Message ?? e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
                return null;
            }
        }
    }
}
