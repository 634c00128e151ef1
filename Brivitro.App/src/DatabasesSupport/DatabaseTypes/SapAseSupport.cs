/*
 * Plugs SAP ASE into the shared database-support framework through flags and small members.
 * Dependencies, triggers, relations and unique constraints are imported, while comment export and
 * extended properties are off and their members return empty results. The version is read from the
 * driver's ServerVersion on a connection the caller passes in, and it is wrapped in
 * DatabaseVersionUpdate. Synchronisation is built by SynchronizeSapAse. GetDatabases is the only
 * member that opens its own connection, built from a connection string. Nearly every member is
 * virtual, so a subclass can change any single answer.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.SapAse;
using AdoNetCore.AseClient;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for an SAP ASE database: reached over the ASE client and read by the SAP ASE reader;
    /// the databases of the server are listed from master..sysdatabases.
    /// </summary>
    internal class SapAseSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public virtual bool CanImportDependencies => true;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => true;
        /// <summary>
        /// True, so the database list below is offered for this server.
        /// </summary>
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        /// <summary>
        /// Overrides the base flag so an import command can be built for this source.
        /// </summary>
        public override bool CanCreateImportCommand => true;
        public virtual bool CanImportRowCountAndStatistics => false;
        public virtual bool CanImportReportsUsage => false;
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => false;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => false;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual bool CanGenerateDDLScript => false;
        /// <summary>
        /// Unlike SSIS, this source imports triggers, relations and unique constraints.
        /// </summary>
        public virtual bool IsImportingTriggers => true;
        public virtual bool IsImportingRelations => true;
        public virtual bool IsImportingUniqueConstraints => true;
        public virtual bool IsImportingLinkedSources => false;
        public virtual bool IsAssigningLinkedSourcesToObjects => false;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public virtual string EmptyScriptMessage => string.Empty;
        /// <summary>
        /// Uses the shared placeholder constant from the base class instead of a product-specific
        /// example host.
        /// </summary>
        public virtual string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SapAse;
        public virtual Image TypeImage => Brivitro.Resources.Resources.sap;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.sap_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SapAse;

        /// <summary>
        /// Returns this class's own DatabaseType regardless of the connection or version, so no
        /// version is rejected.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }

        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // Sets the worker's result without exporting anything; a null worker is skipped.
            exportWorker?.SetResult();
        }

        public virtual List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public virtual IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            return Array.Empty<string>();
        }

        /// <summary>
        /// The same name is returned whether or not isLite is set.
        /// </summary>
        public virtual string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// The version the driver reports for the open connection.
        /// </summary>
        public virtual string GetDbmsVersion(object connection)
        {
            // The "as" cast gives null for null or for any object that is not a DbConnection, and
            // the null-conditional then returns null instead of throwing.
            return (connection as DbConnection)?.ServerVersion;
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // Reports no server time; no query is made.
            return null;
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            // Goes through the virtual GetDbmsVersion, so a subclass that overrides it also
            // changes the version seen here.
            string versionString = GetDbmsVersion(connection);
            // A null or empty version string yields null rather than a DatabaseVersionUpdate built
            // from nothing.
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.SapAse;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new SapAseConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // Synchronisation for this source is handled by SynchronizeSapAse.
            return new SynchronizeSapAse(synchronizeParameters);
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            // Accepts the elements unchanged and reports success.
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        /// <summary>
        /// Every database passes, and message is left untouched.
        /// </summary>
        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }

        /// <summary>
        /// Lists the databases of the server. Returns null on failure, after hiding the wait form
        /// and showing the error.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                List<string> databases = new List<string>();
                // Opens its own connection from the connection string, and the using block closes
                // it once the names are read.
                using (var connection = new AseConnection(connectionString))
                {
                    connection.Open();
                    // Reads master..sysdatabases, which holds one row per database on the server,
                    // sorted by name.
                    using (var command = CommandsWithTimeout.SapAse("select name from master..sysdatabases order by name", connection))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows whose name is NULL are skipped, so the list never contains a
                            // null entry.
                            if (!(reader[0] is DBNull))
                                databases.Add(reader[0].ToString());
                        }
                    }
                }
                return databases;
            }
            catch (Exception ex)
            {
                // The wait form is closed only while it is visible, so the error is not left
                // behind it.
                if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                // With a null handler nothing is shown, but null is still returned.
                exceptionHandler?.ShowMessageBox(ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Null marks a failure. An empty list means the query succeeded but found no names.
            return null;
        }
    }
}
