/*
 * Describes Redash as one of the application's database types. Almost every member returns a fixed
 * answer: capability flags, the type and display values, a constant version, local time, and the
 * object kinds available for filtering. None of these depend on the connection object passed in.
 * The real reading of Redash data happens in the SynchronizeRedash object built by
 * GetSynchronizeModelFromSupport. Errors reach the user through one generic message box.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Redash;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.CustomMessageBox;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    /// <summary>
    /// Combines the shared base behaviour with both support interfaces. The base class receives the
    /// database type and the synchronization model through the overrides below.
    /// </summary>
    class RedashSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared {
        #region IDatabase

        #region properties

        /// <summary>
        /// These flags are constants, so Redash reports the same capabilities for every connection
        /// and every call.
        /// </summary>
        public bool CanCreateImportCommand { get { return true; } }
        public bool CanExportExtendedPropertiesOrComments { get { return false; } }
        public bool CanFilterBySchema { get { return false; } }
        public bool CanGetDatabases { get { return false; } }
        public bool CanImportToCustomFields { get { return true; } }
        public bool CanImportRowCountAndStatistics { get { return false; } }
        public bool CanImportReportsUsage { get { return false; } }
        public string ChooseObjectPageDescriptionText { get { return "Choose which objects' comments to export to the database."; } }
        public string ExportToDatabaseButtonDescription { get { return "Export comments to database"; } }
        public string EmptyScriptMessage { get { return "The script is not available."; } }
        public bool HasExtendedPropertiesExport { get { return false; } }
        public bool CanImportDependencies { get { return false; } }
        public bool HasSslSettings { get { return false; } }
        /// <summary>
        /// The placeholder is a full URL with a scheme, which suggests the host field expects a web
        /// address rather than a server name.
        /// </summary>
        public string HostPlaceholder { get { return @"https://redash.sample.com"; } }
        public bool IsSchemaType => false;
        public override bool ShowSchemasOnTree { get { return false; } }
        public PanelTypeEnum.PanelType PanelType { get { return PanelTypeEnum.PanelType.Redash; } }
        public bool ShouldForceFullReimport => true; // in Redash the access is by API keys, never by database user, hence should be always full to be able to get all updates
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public Image TypeImage { get { return Brivitro.Resources.Resources.redash_16; } }
        public Image TypeUserImage { get { return Brivitro.Resources.Resources.redash_user_16; } }
        public LoadObjectTypeEnum TypeOfExportToDatabase { get { throw new NotImplementedException(); } }
        public bool CanGenerateDDLScript { get { return false; } }
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        /// <summary>
        /// Linked sources are both imported and assigned to objects, while triggers, relations and
        /// unique constraints are not imported.
        /// </summary>
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType { get { return SharedDatabaseTypeEnum.DatabaseType.Redash; } }
        #endregion


        #region methods implemented
        /// <summary>
        /// Ignores every argument and always returns Redash, so this check cannot reject a
        /// connection or report a different type.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            return SharedDatabaseTypeEnum.DatabaseType.Redash;
        }
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns a new empty list rather than querying anything, which matches CanGetDatabases
        /// being false.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler) {
            return new List<string>();
        }
        /// <summary>
        /// Returns the same constant as the Version field of GetVersion, so both calls describe the
        /// source as version 1.
        /// </summary>
        public string GetDbmsVersion(object connection) {
            return "1";
        }
        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) {
            throw new NotSupportedException();
        }
        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) {
            throw new NotSupportedException();
        }
        public string GetFriendlyDisplayNameForImport(bool isLite) {
            return FriendlyDisplayName;
        }
        /// <summary>
        /// Uses the local machine clock, because the connection is never read. Any connection,
        /// including null, yields the current local time.
        /// </summary>
        public DateTime? GetServerTime(object connection) {
            return DateTime.Now;
        }
        /// <summary>
        /// Each call builds a new SynchronizeRedash around the given parameters, and that object
        /// does the actual reading.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            return new SynchronizeRedash(synchronizeParameters);
        }
        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() {
            return Brivitro.Data.Commands.Enums.DatabaseType.Redash;
        }
        /// <summary>
        /// Returns a new object on each call, with version 1 and update 1 whatever connection is
        /// passed.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection) {
            return new DatabaseVersionUpdate { Version = 1, Update = 1 };
        }
        public ConnectionBase GetXmlConnectionModel() {
            return new RedashConnection();
        }
        /// <summary>
        /// Returns true without touching the elements list or the controls, so the caller's
        /// elements reach the next step unchanged.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler) {
            return true;
        }
        /// <summary>
        /// Only the exception text is shown, in an OK-only error box tied to the given owner. The
        /// name and warehouse arguments are ignored.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) {
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }
        /// <summary>
        /// Both this method and ShouldSynchronizeParameters return false for any connection.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection) {
            return false;
        }

        /// <summary>
        /// Redash objects can be filtered as datasets, dashboards and visualizations. A new array
        /// is created on each call, so a caller that changes it does not affect later calls.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Dataset,
            FilterObjectTypeEnum.FilterObjectType.Dashboard, FilterObjectTypeEnum.FilterObjectType.Visualization };

        public bool ShouldSynchronizeParameters(object connection) {
            return false;
        }
        public bool ValidateDatabase(string connectionString, string name, ref string message) {
            throw new NotSupportedException();
        }
        #endregion
        #endregion
    }
}
