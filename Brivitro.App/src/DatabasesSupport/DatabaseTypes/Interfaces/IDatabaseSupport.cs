using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    /// <summary>
    /// What the desktop program asks of one kind of source: its capabilities, images and texts,
    /// how to list its databases, read its version, export comments to it and make its
    /// synchronization model.
    /// </summary>
    public interface IDatabaseSupport
    {
        bool CanCreateImportCommand { get; }
        bool CanExportExtendedPropertiesOrComments { get; }
        bool CanFilterBySchema { get; }
        bool CanGetDatabases { get; }
        bool CanImportToCustomFields { get; }
        bool CanImportRowCountAndStatistics { get; }
        bool CanImportReportsUsage { get; }
        /// <summary>
        /// The members with a body below are what a source that offers no export to the database,
        /// no extended properties and no validation of its own answers (its export to the database
        /// writes nothing and marks the run finished); a support overrides them by declaring its own.
        /// </summary>
        string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        string ExportToDatabaseButtonDescription => "Export comments to database";
        string EmptyScriptMessage { get; }
        bool HasExtendedPropertiesExport { get; }
        bool HasImportUsingCustomFields { get; }
        bool CanImportDependencies { get; }
        bool HasSslSettings { get; }
        string HostPlaceholder { get; }
        bool IsSchemaType { get; }
        PanelTypeEnum.PanelType PanelType { get; }
        bool ShouldForceFullReimport { get; }
        bool SupportsReadingExternalDependencies { get; }
        bool SupportsReadingDefinitionsFromSeparateQueries { get; }
        Image TypeImage { get; }
        Image TypeUserImage { get; }
        LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        bool CanGenerateDDLScript { get; }
        bool IsImportingTriggers { get; }
        bool IsImportingRelations { get; }
        bool IsImportingUniqueConstraints { get; }
        bool IsImportingLinkedSources { get; }
        bool IsAssigningLinkedSourcesToObjects { get; }

        /// <summary>
        /// The source type as stored in the repository (SharedDatabaseTypeEnum's string form).
        /// </summary>
        string TypeValue { get; }
        string FriendlyDisplayName { get; }
        bool ShowSchemasOnTree { get; }
        bool HasParentObjects { get; }
        SqlLanguage? SqlDialect { get; }

        SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null);

        void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString,
            int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) => exportWorker?.SetResult();

        List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler) => new List<string>();

        string GetDbmsVersion(object connection);

        List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) => new List<string>();

        IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker,
            string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl) => Array.Empty<string>();

        string GetFriendlyDisplayNameForImport(bool isLite = false);

        DateTime? GetServerTime(object connection);

        SynchronizeDatabaseQuery GetSynchronizeModel(SynchronizeParameters synchronizeParameters);

        DatabaseType GetTypeForCommands();

        DatabaseVersionUpdate GetVersion(object connection);

        ConnectionBase GetXmlConnectionModel();

        bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements,
            ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl,
            IExceptionHandler exceptionHandler) => true;

        void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
            => Brivitro.App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);

        bool ShouldSynchronizeComputedFormula(object connection) => false;

        /// <summary>
        /// Whether the schema picker shows how many objects of each type a schema holds.
        /// </summary>
        bool CanShowObjectCounter => false;

        /// <summary>
        /// The filter types whose objects the schema picker does not count; none unless the
        /// source names them.
        /// </summary>
        FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// The folders the source type is listed under when choosing what to import; none unless
        /// the source names them.
        /// </summary>
        IEnumerable<string> ImportFolders => Array.Empty<string>();

        /// <summary>
        /// Whether data quality rules can run on the source; false unless the support says so
        /// (DatabaseSupportBase does for the sources data profiling runs on).
        /// </summary>
        bool SupportsDataQuality => false;

        /// <summary>
        /// The object types the import filter offers per schema: tables, views, stored procedures and
        /// functions unless the source names others.
        /// </summary>
        FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.StoredProcedure,
            FilterObjectTypeEnum.FilterObjectType.Function
        };

        /// <summary>
        /// The object types read once for the whole server rather than per schema; none unless
        /// the source names them.
        /// </summary>
        FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        bool ShouldSynchronizeParameters(object connection);

        bool ValidateDatabase(string connectionString, string name, ref string message) => true;
    }
}
