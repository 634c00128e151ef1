/*
 * Plugs SSIS into the shared database-support framework. Most capability flags are off, and the
 * export, extended-property and database-listing members return empty results or finish the worker
 * at once, so those paths do nothing here. The version text and version object come from
 * SsisDatabasesSupport, and synchronisation is built by SynchronizeSSIS. The catalog members run
 * their queries on a connection passed in as object and used as a SqlConnection.
 * CheckIfSSISInstalled tests that the catalog database exists, GetFolders and GetProjects list
 * what can be picked, and CheckIfSqlServerAuthenticationIsSupported tries to open the chosen
 * project. Catalog queries name that database through QuoteName, which falls back to SSISDB when
 * no name is given.
 */
using DevExpress.XtraSplashScreen;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.DatabasesSupports;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.App.Data;
using Brivitro.App.Data.SSIS;
using Brivitro.Shared.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Data.SqlClient;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    /// <summary>
    /// Source support for SQL Server Integration Services. Packages come from a DTSX file, an ISPAC
    /// project deployment file or the SSIS catalog of a SQL Server (2016 and newer); only lineage
    /// and linked sources are imported, nothing is written back to the source.
    /// </summary>
    class SSISSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared, ISSISDatabase {
        /// <summary>
        /// Overrides the base flag so an import command can be built for this source.
        /// </summary>
        public override bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => true;

        public override bool ShowSchemasOnTree => false;

        /// <summary>
        /// With this false, GetDatabases below is left with nothing to do and only returns an empty
        /// list.
        /// </summary>
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";

        public string ExportToDatabaseButtonDescription => "Export comments to database";

        public string EmptyScriptMessage => "The script is not available.";

        public bool HasExtendedPropertiesExport => false;

        public bool CanImportDependencies => false;

        public bool HasSslSettings => false;

        public string HostPlaceholder => null;

        public bool IsSchemaType => false;

        /// <summary>
        /// Selects the SSIS connection panel rather than a server/database panel.
        /// </summary>
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SSIS;

        /// <summary>
        /// Packages are read whole on every import, so every import is a full reimport.
        /// </summary>
        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.ssis;

        public Image TypeUserImage => Resources.Resources.ssis_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;

        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        /// <summary>
        /// These two flags switch on the one thing this source contributes, linked sources, and
        /// their attachment to imported objects.
        /// </summary>
        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SSIS;

        /// <summary>
        /// Always answers SSIS, whatever connection or version is passed, so no version is ever
        /// rejected here.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            return SharedDatabaseTypeEnum.DatabaseType.SSIS;
        }

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) {
            // Sets the worker's result without exporting anything; a null worker is skipped by the
            // null-conditional call.
            exportWorker?.SetResult();
        }

        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, Brivitro.Import.Interfaces.IImportExceptionHandler exceptionHandler) {
            return new List<string>();
        }

        /// <summary>
        /// The server's version for a SQL Server connection; a file (package or project) has none.
        /// </summary>
        public string GetDbmsVersion(object connection) {
            // The type test is also false for null, so a missing connection gets null, not an
            // exception from this line.
            return connection is SqlConnection ? SsisDatabasesSupport.GetVersionString(connection) : null;
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) {
            return Array.Empty<string>();
        }

        /// <summary>
        /// Ignores isLite; the same name is returned either way.
        /// </summary>
        public string GetFriendlyDisplayNameForImport(bool isLite) {
            return FriendlyDisplayName;
        }

        public DateTime? GetServerTime(object connection) {
            // Reads this machine's local clock; the connection is not used and no server is
            // queried.
            return DateTime.Now;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            return new SynchronizeSSIS(synchronizeParameters);
        }

        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.SSIS;

        public DatabaseVersionUpdate GetVersion(object connection) {
            // Passes the connection through as it is, whether or not it is a SqlConnection.
            return SsisDatabasesSupport.GetVersion(connection);
        }

        public ConnectionBase GetXmlConnectionModel() {
            return new SSISConnection();
        }

        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler) {
            // Accepts the elements unchanged and reports success without touching the controls.
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) {
            // Shows only the exception message; name and warehouse play no part.
            App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }

        public bool ShouldSynchronizeComputedFormula(object connection) {
            return false;
        }

        /// <summary>
        /// Filtering offers exactly three object kinds: packages, their sources and their
        /// destinations.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.SSISPackage,
            FilterObjectTypeEnum.FilterObjectType.SSISSource, FilterObjectTypeEnum.FilterObjectType.SSISDestination };

        public bool ShouldSynchronizeParameters(object connection) {
            return true;
        }

        /// <summary>
        /// Every database passes, and message is left untouched.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message) {
            return true;
        }

        /// <summary>
        /// The folders of the SSIS catalog database (SSISDB) on the server.
        /// </summary>
        public List<string> GetFolders(string connectionString, object connection, string databaseName, Form owner) {
            // connectionString and owner are not used; the query runs on the given connection, and
            // any failure propagates to the caller because nothing here catches it.
            var folders = new List<string>();
            using (var cmd = CommandsWithTimeout.SqlServer($"SELECT [name] FROM {QuoteName(databaseName)}.[catalog].[folders] ORDER BY [name]", connection)) {
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        // A NULL name arrives as DBNull, which "as string" turns into a null entry
                        // in the list rather than an exception.
                        folders.Add(reader["name"] as string);
                    }
                }
            }
            return folders;
        }

        /// <summary>
        /// The projects deployed to one folder of the SSIS catalog.
        /// </summary>
        public List<string> GetProjects(string connectionString, object connection, string databaseName, string folderName, Form owner) {
            var projects = new List<string>();
            var catalog = QuoteName(databaseName);
            // The database name cannot be bound as a parameter inside a multi-part name, so it is
            // quoted into the text, while the folder name is bound as @folderName.
            using (var cmd = CommandsWithTimeout.SqlServer($"SELECT p.[name] FROM {catalog}.[catalog].[projects] p JOIN {catalog}.[catalog].[folders] f ON f.[folder_id] = p.[folder_id] WHERE f.[name] = @folderName ORDER BY p.[name]", connection)) {
                // A null folder is sent as an empty string, so the query still runs and matches
                // only a folder whose name is empty.
                cmd.Parameters.AddWithValue("@folderName", folderName ?? string.Empty);
                using (SqlDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        projects.Add(reader["name"] as string);
                    }
                }
            }
            return projects;
        }

        /// <summary>
        /// Whether the server holds the SSIS catalog database.
        /// </summary>
        public bool CheckIfSSISInstalled(object connection, string databaseName, Form owner) {
            // Counts rows in sys.databases with that exact name. Here a null name is sent as an
            // empty string, not replaced by the SSISDB fallback of QuoteName.
            using (var cmd = CommandsWithTimeout.SqlServer("SELECT COUNT(*) FROM sys.databases WHERE [name] = @databaseName", connection)) {
                cmd.Parameters.AddWithValue("@databaseName", databaseName ?? string.Empty);
                // Any count above zero means the database is present; a count of 0 gives false.
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// The catalog hands out a project only to a Windows login; with SQL Server authentication
        /// catalog.get_project fails, and the user is told to import the project file instead.
        /// </summary>
        public bool CheckIfSqlServerAuthenticationIsSupported(object connection, string databaseName, string folderName, string projectName, Form owner, SplashScreenManager splashScreenManager) {
            try {
                // Same split as GetProjects: the quoted catalog name goes into the text, and
                // folder and project are bound parameters, each null sent as an empty string.
                using (var cmd = CommandsWithTimeout.SqlServer($"EXEC {QuoteName(databaseName)}.[catalog].[get_project] @folder_name = @folderName, @project_name = @projectName", connection)) {
                    cmd.Parameters.AddWithValue("@folderName", folderName ?? string.Empty);
                    cmd.Parameters.AddWithValue("@projectName", projectName ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        // Success is judged by the procedure starting to return results; no rows
                        // are read, and the reader is disposed on the way out.
                        return true;
                    }
                }
            }
            catch (SqlException ex) {
                // The wait form is closed before the message box is shown; the hint appended below
                // points to the two file-based import types.
                splashScreenManager?.CloseWaitForm();
                App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message + Environment.NewLine + "Please use ISPAC project deployment file or DTSX package file import types.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
                return false;
            }
        }

        /// <summary>
        /// Brackets a name for use in SQL text, doubling each closing bracket. For example null or
        /// "" gives [SSISDB], and a]b gives [a]]b].
        /// </summary>
        private static string QuoteName(string name) {
            return "[" + (string.IsNullOrEmpty(name) ? "SSISDB" : name).Replace("]", "]]") + "]";
        }
    }
}
