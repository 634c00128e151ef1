/*
 * Describes Power BI Report Server as a source type: most members are fixed flags and texts
 * telling the rest of the app which import, export and filtering features apply. The members that
 * do work read the server version from an SSRSConnector.WcfApiClient connection and hand back the
 * synchronization model built from the given parameters. When the connection is not that client,
 * or the version text is missing or unparsable, version values fall back to 1.
 * ExtractSSRSVersionNumbers is static, so it can parse a version string without an instance.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.PowerBiReportServer;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.DatabasesSupport;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Inherits the shared base behaviour and implements both support interfaces; DatabaseType and
    /// GetSynchronizeModelFromSupport are the base-class overrides.
    /// </summary>
    internal class PowerBiReportServerSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        #region DatabaseSupportBase members

        #region DatabaseSupport settings        
        public bool CanCreateImportCommand => true;
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => true;
        /// <summary>
        /// Schemas can still be used for filtering, as CanFilterBySchema allows, but they are not
        /// shown as tree nodes.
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
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.PowerBiReportServer;
        /// <summary>
        /// Asks for a full reimport rather than an incremental one each time this source is
        /// refreshed.
        /// </summary>
        public bool ShouldForceFullReimport => true;        
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public System.Drawing.Image TypeImage => Resources.Resources.power_bi_rs_16;
        public System.Drawing.Image TypeUserImage => Resources.Resources.power_bi_rs_user_16;
        public LoadObjectTypeEnum TypeOfExportToDatabase { get { throw new NotImplementedException(); } }
        public bool CanGenerateDDLScript => false;
        #endregion

        #region Refresh and Show Comments Form
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        /// <summary>
        /// Linked sources are both imported and attached to the objects that use them, while
        /// triggers, relations and unique constraints are skipped.
        /// </summary>
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;
        #endregion

        #region DatabaseSupport members

        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiServer;

        /// <summary>
        /// Ignores the connection and the version and returns the fixed type, so this check never
        /// rejects a server.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotImplementedException();
        }

        public List<string> GetDatabases(string connectionString, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }

        /// <summary>
        /// Any other connection object, null included, yields "1", the same fallback GetVersion
        /// uses.
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            if (!(connection is SSRSConnector.WcfApiClient ws))
                return "1";
            return ws.GetVersionString();
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotImplementedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Uses the local machine clock, not a time read from the server.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.Now;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizePowerBiReportServer(synchronizeParameters);
        }

        public DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.PowerBiReportServer;
        }

        public DatabaseVersionUpdate GetVersion(object connection)
        {
            if (!(connection is SSRSConnector.WcfApiClient ws))
                return new DatabaseVersionUpdate()
                {
                    Build = 1,
                    Version = 1,
                    Update = 1
                };
            return ExtractSSRSVersionNumbers(ws.GetVersionString());
        }

        public ConnectionBase GetXmlConnectionModel()
        {
            return new PowerBiReportServerConnection();
        }

        /// <summary>
        /// Leaves the elements untouched and reports success, so the caller never stops at this
        /// step.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// Only the exception message is shown, in a modal error box; name and warehouse play no
        /// part.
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
        /// Only reports and datasets can be filtered for this source.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Report,
            FilterObjectTypeEnum.FilterObjectType.Dataset };

        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }

        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            throw new NotImplementedException();
        }
        #endregion

        #endregion

        /// <summary>
        /// Turns a dotted version string into version, update and build numbers, defaulting each to
        /// 1. Example: "15.0.1102.1010" gives 15, 0 and 1102, and the fourth part is ignored;
        /// "abc.2" gives 1, 2 and 1.
        /// </summary>
        public static DatabaseVersionUpdate ExtractSSRSVersionNumbers(string ssrsVersionString)
        {
            // Null or empty input skips the split and returns 1.1.1 directly.
            if (string.IsNullOrEmpty(ssrsVersionString))
                return new DatabaseVersionUpdate()
                {
                    Build = 1,
                    Update = 1,
                    Version = 1
                };
            var versionNumbers = ssrsVersionString.Split('.');

            // One variable serves all three parses; each initializer reads it right after its own
            // TryParse, so the values never mix.
            int value;

            return new DatabaseVersionUpdate
            {
                Version = int.TryParse(versionNumbers.ElementAtOrDefault(0), out value) ? value : 1,
                Update = int.TryParse(versionNumbers.ElementAtOrDefault(1), out value) ? value : 1,
                Build = int.TryParse(versionNumbers.ElementAtOrDefault(2), out value) ? value : 1
            };
        }
    }
}
