/*
 * Implements the database support contract for Microsoft Fabric connections without any live
 * database access. Every capability and import flag is false. Listing and script methods return
 * empty results, GetVersion returns null, and server time is the local UTC clock. Several members
 * throw NotSupportedException on use: the description texts, the export type, the XML connection
 * model, the synchronize model, exception processing, the computed-formula check and database
 * validation. Code that works with this type through IDatabaseSupport has to avoid those members.
 * DatabaseType, HostPlaceholder and both images can be overridden, and CheckVersion reads
 * DatabaseType, so a subclass changes its reported type by overriding that one property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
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
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class MsFabricSupport : DatabaseSupportBase, IDatabaseSupport {
        /// <summary>
        /// Every capability, import and export flag declared in this class returns false.
        /// </summary>
        public bool CanImportDependencies => false;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        /// <summary>
        /// Reading this property throws NotSupportedException, and so does reading
        /// ExportToDatabaseButtonDescription below.
        /// </summary>
        public string ChooseObjectPageDescriptionText { get => throw new NotSupportedException(); }
        public string ExportToDatabaseButtonDescription => throw new NotSupportedException();

        public string EmptyScriptMessage => string.Empty;

        public bool HasExtendedPropertiesExport => false;

        public bool HasSslSettings => false;

        /// <summary>
        /// Virtual so subclasses can replace it; here null means no host placeholder is offered.
        /// </summary>
        public virtual string HostPlaceholder => null;

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.MsFabric;

        public bool ShouldForceFullReimport => false;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        /// <summary>
        /// Virtual, so subclasses such as the real-time analytics support can swap in their own
        /// icons.
        /// </summary>
        public virtual Image TypeImage => Resources.Resources.ms_fabric_16;

        public virtual Image TypeUserImage => Resources.Resources.ms_fabric_user_16;
        /// <summary>
        /// Throws on read, because there is no export-to-database object type for Fabric.
        /// </summary>
        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        public bool IsImportingLinkedSources => false;

        public bool IsAssigningLinkedSourcesToObjects => false;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MsFabric;

        /// <summary>
        /// Returns the possibly overridden DatabaseType, so the result follows the concrete class,
        /// for example MsFabricRealTimeAnalytics for that subclass. The connection is ignored.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            return DatabaseType;
        }

        /// <summary>
        /// No-op: nothing is exported and no error is raised, unlike the throwing members.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) {
        }

        /// <summary>
        /// Returns a new empty list rather than null, without contacting a server.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler) {
            return new List<string>();
        }

        public string GetDbmsVersion(object connection) {
            return string.Empty;
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) {
            return Array.Empty<string>();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite) {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Returns the current UTC time of this machine; no server time is queried.
        /// </summary>
        public DateTime? GetServerTime(object connection) {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Synchronization is not available for the base Fabric type, so asking for a synchronize
        /// model throws.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            throw new NotSupportedException();
        }

        public DatabaseType GetTypeForCommands() {
            return Brivitro.Data.Commands.Enums.DatabaseType.MsFabric;
        }

        /// <summary>
        /// No version can be read here, so this always returns null.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection) {
            return null;
        }

        public ConnectionBase GetXmlConnectionModel() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Leaves elements untouched and reports success.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler) {
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) {
            throw new NotSupportedException();
        }

        public bool ShouldSynchronizeComputedFormula(object connection) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true without using the connection, while ShouldSynchronizeComputedFormula above
        /// throws instead.
        /// </summary>
        public bool ShouldSynchronizeParameters(object connection) {
            return true;
        }

        public bool ValidateDatabase(string connectionString, string name, ref string message) {
            throw new NotSupportedException();
        }

    }
}
