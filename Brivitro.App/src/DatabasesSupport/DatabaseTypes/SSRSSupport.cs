/*
 * Describes the SSRS source to the application's connection, import and export features through
 * fixed capability flags and texts, a version check, and factory methods for the SSRS
 * synchronization and XML connection models. Version data comes from a WcfApiClient connection
 * through GetVersion, which parses the server's version string with ExtractSSRSVersionNumbers.
 * CheckVersion then compares a version with the supported range and asks the user before
 * continuing with a newer server. Members that take a connection fall back to version 1 when the
 * object passed is not a WcfApiClient, so they do not fail on other connection objects.
 */
using DevExpress.XtraSplashScreen;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.SSRSConnector;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Import.Models;
using Brivitro.App.Data;
using Brivitro.App.Data.SSRS;
using Brivitro.Shared.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using System.Collections.Generic;
using Brivitro.Data.Commands.Enums;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class SSRSSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared {
        public bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => true;

        /// <summary>
        /// Schemas stay off the tree even though CanFilterBySchema is true; the two flags are set
        /// independently here.
        /// </summary>
        public override bool ShowSchemasOnTree => false;

        public bool CanGetDatabases => true;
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

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SSRS;

        /// <summary>
        /// Returned unconditionally, whatever the connection or server version.
        /// </summary>
        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.ssrs;

        public Image TypeUserImage => Resources.Resources.ssrs_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotImplementedException();

        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SSRS;

        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            // Below the first supported version the user only gets an OK error box, and null tells
            // the caller the version is rejected.
            if (version < VersionInfo.FirstSupportedVersion) {
                App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(GetNotSupportedText(isNotApplicable: false), "Brivitro supports 10.0.1600 (2008 R2) to 16.0.1000 (2022) SSRS versions.", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
                return null;
            }
            else if (version >= VersionInfo.FirstNotSupportedVersion) {
                var result = App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(GetNotSupportedText(isNotApplicable: true), "Brivitro supports 10.0.1600 (2008 R2) to 16.0.1000 (2022) SSRS versions.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, owner: owner);
                // Any answer but Yes rejects the version, and so does a null result from Show,
                // because the null-conditional access makes the comparison true.
                if (result?.DialogResult != DialogResult.Yes)
                    return null;
            }
            // Versions in range, and newer ones the user accepted, are reported as SSRS.
            return SharedDatabaseTypeEnum.DatabaseType.SSRS;
        }

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) {
            throw new NotImplementedException();
        }

        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, Brivitro.Import.Interfaces.IImportExceptionHandler exceptionHandler) {
            // A new empty list is returned on each call, and none of the arguments are read.
            return new List<string>();
        }

        public string GetDbmsVersion(object connection) {
            // The as-cast turns a null or non-WcfApiClient connection into null instead of
            // throwing.
            WcfApiClient ssrsConnector = connection as WcfApiClient;
            // Returns the server's raw version string, or "1" for any other connection, matching
            // the 1.1.1 fallback in GetVersion.
            return ssrsConnector != null ? ssrsConnector.GetVersionString() : "1";
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) {
            throw new NotImplementedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite) {
            return FriendlyDisplayName;
        }

        public DateTime? GetServerTime(object connection) {
            // Uses the local machine's clock; the connection is not queried.
            return DateTime.Now;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            // Base-class hook: supplies the SSRS synchronization query built from the given
            // parameters.
            return new SynchronizeSSRS(synchronizeParameters);
        }

        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.SSRS;

        public DatabaseVersionUpdate GetVersion(object connection) {
            WcfApiClient ssrsConnector = connection as WcfApiClient;
            // Without a WcfApiClient the result is version 1.1.1, which callers compare like any
            // other version.
            return ssrsConnector != null ?
                ExtractSSRSVersionNumbers(ssrsConnector.GetVersionString()) : new DatabaseVersionUpdate { Build = 1, Version = 1, Update = 1 };
        }

        public ConnectionBase GetXmlConnectionModel() {
            return new SSRSConnection();
        }

        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler) {
            // Leaves the element list, button edit and count label untouched and always reports
            // success.
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) {
            // Shows only the exception message in an error box; name and warehouse are not used.
            App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }

        public bool ShouldSynchronizeComputedFormula(object connection) {
            return false;
        }

        /// <summary>
        /// Only reports and datasets are offered as filterable object types, in a new array on each
        /// call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Report,
            FilterObjectTypeEnum.FilterObjectType.Dataset };

        public bool ShouldSynchronizeParameters(object connection) {
            return false;
        }

        public bool ValidateDatabase(string connectionString, string name, ref string message) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This function tries to extract SSRS Report Manager server version from its version string
        /// </summary>
        /// <param name="ssrsVersionString">String representing Report Manager version, for example: 15.0.0.0</param>
        /// <returns>SSRS Report Manager version as DatabaseVersionUpdate type</returns>
        public static DatabaseVersionUpdate ExtractSSRSVersionNumbers(string ssrsVersionString) {
            // Null or empty input yields 1.1.1, the same fallback GetVersion uses without a report
            // server connection.
            if (string.IsNullOrEmpty(ssrsVersionString)) return new DatabaseVersionUpdate { Build = 1, Update = 1, Version = 1 };

            string[] splitted = ssrsVersionString.Split('.');
            int one = 1;
            return new DatabaseVersionUpdate {
                Version = int.TryParse(splitted.ElementAtOrDefault(0), out int version) ? version : one,
                Update = int.TryParse(splitted.ElementAtOrDefault(1), out int update) ? update : one,
                Build = int.TryParse(splitted.ElementAtOrDefault(2), out int build) ? build : one
            };
        }
    }
}
