/*
 * Describes what the application can do with a Databricks source and carries out the few
 * operations it handles itself. Most members return fixed values: capability flags, texts, images,
 * a constant version string, the local UTC time and a constant command type. The unsupported
 * export and extended-property members throw NotSupportedException. GetDatabases reads the host
 * and token from the connection string, lists Unity Catalog catalogs through a DatabricksClient,
 * and passes any failure to the handler-based ProcessException overload. Synchronization goes to a
 * Databricks-specific query built from the caller's parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Microsoft.Azure.Databricks.Client;
using Microsoft.Azure.Databricks.Client.Models.UnityCatalog;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Databricks;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Resources;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.CustomMessageBox;
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Helpers.Databricks;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Task = System.Threading.Tasks.Task;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class DatabricksSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public DatabricksSupport()
        {
        }

        public bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => true;

        public bool CanGetDatabases => true;

        public bool CanImportToCustomFields => false;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        /// <summary>
        /// Reading this property, ExportToDatabaseButtonDescription or TypeOfExportToDatabase
        /// throws NotSupportedException. The matching export capability flags in this class report
        /// false.
        /// </summary>
        public string ChooseObjectPageDescriptionText =>
            throw new NotSupportedException();

        public string ExportToDatabaseButtonDescription =>
            throw new NotSupportedException();

        public string EmptyScriptMessage => "Script not available";

        public bool HasExtendedPropertiesExport => false;

        public bool CanImportDependencies => false;

        public bool HasSslSettings => false;

        public string HostPlaceholder => "https://adb-3810.azuredatabricks.net";

        public bool IsSchemaType => true;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Databricks;

        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.databricks;

        public Image TypeUserImage => Resources.Resources.databricks_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase =>
            throw new NotSupportedException();

        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => true;
        public bool IsImportingUniqueConstraints => true;
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Databricks;

        /// <summary>
        /// Returns Databricks without inspecting the connection or version, so no version check
        /// happens for this type.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version,
            Form owner = null) => SharedDatabaseTypeEnum.DatabaseType.Databricks;

        /// <summary>
        /// Disposes the object only when it is a DatabricksClient. Any other object, including
        /// null, is ignored.
        /// </summary>
        public void CloseConnection(object connection) => (connection as DatabricksClient)?.Dispose();

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString,
            int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) => throw new NotSupportedException();

        /// <summary>
        /// Returns the names of the catalogs the token can see, or null when anything fails.
        /// Callers must treat null as an error and an empty list as no catalogs.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                // The connection string is parsed as generic key=value pairs. If the host or token
                // key is missing, the lookup throws, and the outer catch reports that like any
                // other failure.
                DbConnectionStringBuilder cnsb = new DbConnectionStringBuilder();
                cnsb.ConnectionString = connectionString;
                string databricksUrl = cnsb["host"].ToString();
                string personalAccessToken = cnsb["token"].ToString();

                // The using block disposes the client when listing ends, whether by return or by
                // exception.
                using (DatabricksClient client = DatabricksClient.CreateClient(databricksUrl, personalAccessToken))
                {
                    IEnumerable<Catalog> catalogs = Array.Empty<Catalog>();
                    // Only a failure whose inner exception is a JsonException is swallowed here.
                    // Then catalogs stays empty and the method returns an empty list instead of
                    // reporting an error.
                    try
                    {
                        // Task.Run followed by Result blocks the calling thread until the listing
                        // finishes. A failure arrives wrapped in an AggregateException, which is
                        // why the filter inspects InnerException.
                        catalogs = Task.Run(() => client.UnityCatalog.Catalogs.List()).Result;
                    }
                    catch (Exception e) when (e.InnerException is JsonException)
                    {
                    }
                    // Metastore and Hive catalog types are dropped. For example, a managed catalog
                    // named sales plus a Hive catalog yields just [sales].
                    return catalogs
                        .Where(c => c.CatalogType != CatalogType.Metastore && c.CatalogType != CatalogType.Hive)
                        .Select(c => c.Name)
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                // The wait form, when one was supplied, is hidden before the error is reported.
                if (splashScreenManager != null)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                }

                // This overload shows nothing when exceptionHandler is null. Either way, the
                // method then returns null.
                ProcessException(ex, exceptionHandler);
                return null;
            }
        }


        /// <summary>
        /// Returns the same constant string for any connection.
        /// </summary>
        public string GetDbmsVersion(object connection) => "1";


        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) => throw new NotSupportedException();


        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker,
            string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl) => throw new NotSupportedException();


        /// <summary>
        /// Returns the same name whatever isLite is.
        /// </summary>
        public string GetFriendlyDisplayNameForImport(bool isLite) => FriendlyDisplayName;

        /// <summary>
        /// Returns the local machine's clock in UTC rather than asking the service. The connection
        /// is not used.
        /// </summary>
        public DateTime? GetServerTime(object connection) => DateTime.UtcNow;

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(
            SynchronizeParameters synchronizeParameters) =>
            new SynchronizeDatabricks(synchronizeParameters);

        public DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.Databricks;

        public DatabaseVersionUpdate GetVersion(object connection) => new DatabaseVersionUpdate();


        public ConnectionBase GetXmlConnectionModel() => new DatabricksConnection();

        /// <summary>
        /// Returns true without touching the elements list, the controls or the handler.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements,
            ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl,
            IExceptionHandler exceptionHandler) => true;

        
        /// <summary>
        /// Shows the prettified message in a modal error box owned by the given form. The name and
        /// warehouse arguments are not used.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) => GeneralMessageBoxesHandling.Show(DatabricksExceptionsHandler.PrettifyExceptionMessage(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);

        /// <summary>
        /// Produces the same message text as the overload above, but routes it through the import
        /// exception handler. With a null handler nothing is shown.
        /// </summary>
        public void ProcessException(Exception ex, IImportExceptionHandler exceptionHandler)
        {
            exceptionHandler?.ShowMessageBox(DatabricksExceptionsHandler.PrettifyExceptionMessage(ex), "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Both synchronization options are on for every connection. Any database name passes
        /// validation, and message is left unchanged.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection) => true;
        public bool ShouldSynchronizeParameters(object connection) => true;
        public bool ValidateDatabase(string connectionString, string name, ref string message) => true;
    }
}
