/*
 * Describes local-file sources to the import and synchronization code as a source that offers
 * almost no database features. Every capability flag is false, list and script queries return
 * empty collections, and version, server-time and parameter checks return fixed answers without
 * reading the connection argument. Only the shared database type, the command type and the
 * synchronization model carry type-specific values, and the first two come from different enums:
 * FileInputTables and LocalFile. Requesting an XML connection model throws, so no command-line XML
 * connection can be produced for this type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.LocalFile;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Brivitro.Data.Commands.Enums;
using Brivitro.Model.Extensions;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Most members implement IDatabaseSupport directly rather than overriding DatabaseSupportBase;
    /// only DatabaseType and GetSynchronizeModelFromSupport are overrides.
    /// </summary>
    class LocalFileSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public bool CanImportDependencies => false;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.LocalFile;

        public string EmptyScriptMessage => string.Empty;

        public bool HasExtendedPropertiesExport => false;

        public bool HasSslSettings => false;

        public string HostPlaceholder => null;

        public bool IsSchemaType => false;
        public bool ShouldForceFullReimport => false;
        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Resources.Resources.local_file_16;

        public Image TypeUserImage => Resources.Resources.local_file_user_16;

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        public bool IsImportingLinkedSources => false;

        public bool IsAssigningLinkedSourcesToObjects => false;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.FileInputTables;

        /// <summary>
        /// Returns FileInputTables whatever is passed, matching the DatabaseType property, and
        /// never null.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.FileInputTables;
        }
        /// <summary>
        /// Does nothing: no script is run and exportWorker receives no progress from here.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {

        }

        /// <summary>
        /// Returns a new empty list on each call, consistent with CanGetDatabases being false; none
        /// of the arguments are used.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }

        public string GetDbmsVersion(object connection)
        {
            return string.Empty;
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            return Array.Empty<string>();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Answers with the local machine's current UTC time; connection is not read.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.UtcNow;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeLocalFile(synchronizeParameters);
        }

        public DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.LocalFile;
        }

        /// <summary>
        /// Returns null for any connection, so callers get no version object for this type.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return null;
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so callers must check the type before asking
        /// for an XML connection model.
        /// </summary>
        public ConnectionBase GetXmlConnectionModel()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true without touching elements, the button edit or the count label, so the
        /// element list passes through unchanged.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// True for every connection; the argument is not read.
        /// </summary>
        public bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }
    }
}
