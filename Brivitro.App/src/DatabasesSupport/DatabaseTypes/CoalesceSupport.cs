/*
 * Describes the Coalesce source to the application through capability flags, display texts, icons
 * and methods that answer connection questions with constant values instead of querying any
 * server. Connection, version and time arguments are ignored throughout. The only real work is
 * delegated: synchronization gets a new SynchronizeCoalesce built from the caller's parameters,
 * and the XML connection model is a new CoalesceConnection.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Coalesce;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Brivitro.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class CoalesceSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        #region Properties

        public bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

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

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Coalesce;

        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.coalesce_16;

        public Image TypeUserImage => Resources.Resources.coalesce_16;

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        /// <summary>
        /// Linked sources are both imported and assigned to objects, while triggers, relations and
        /// unique constraints are not imported.
        /// </summary>
        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        /// <summary>
        /// The host field's placeholder names an API key rather than a server address.
        /// </summary>
        public string HostPlaceholder => "<API Key>";

        /// <summary>
        /// Matches the type that CheckVersion returns.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Coalesce;

        #endregion

        #region Methods
        /// <summary>
        /// Ignores the connection, version and owner arguments and never returns null, so no round
        /// trip to a server happens here.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.Coalesce;
        }

        /// <summary>
        /// Returns a new, empty list on each call; the connection string, splash screen and
        /// exception handler are never used.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }

        /// <summary>
        /// Constant text that agrees with the Version value of 1 produced by GetVersion.
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            return "1";
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Reads the local machine clock in UTC, not a server clock; the connection argument is
        /// unused.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Uses the commands-layer enum, which is a separate type from the shared DatabaseType enum
        /// used elsewhere in this class.
        /// </summary>
        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Coalesce;
        }

        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate()
            {
                Version = 1,
                Update = 1
            };
        }

        /// <summary>
        /// Leaves the elements sequence and both controls untouched and always reports success.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// Coalesce processes are the only filterable object type; a new single-entry array is
        /// built on each call, so callers may modify it.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.CoalesceProcess };

        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Explicit implementation, reachable only through an IDatabaseSupport reference; each call
        /// creates a new connection model.
        /// </summary>
        ConnectionBase IDatabaseSupport.GetXmlConnectionModel()
        {
            return new CoalesceConnection();
        }

        /// <summary>
        /// Passes the synchronization parameters through unchanged to a new SynchronizeCoalesce.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeCoalesce(synchronizeParameters);
        }
    }
}
