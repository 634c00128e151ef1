/*
 * Adapts an existing database type's support object for use as a custom connector. It holds that
 * type's regular support and forwards nearly every capability flag, text, image and operation to
 * it unchanged. The constructor that takes a type fills both fields from that one argument, and
 * the members only read those fields afterwards. Only a few members do more than plain forwarding:
 * the type given to the base class comes from the stored field, synchronization builds a
 * custom-connector query, and the SQL dialect and XML connection model check for a missing wrapped
 * support first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.CustomConnector;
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
using Brivitro.Shared.Enums;
using Parsers.Domain;
using Object = System.Object;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class CustomConnectorSupport : DatabaseSupportBase, IDatabaseSupport
    {
        /// <summary>
        /// Set only by the typed constructor, so it stays null after the parameterless one. Only
        /// SqlDialect and GetXmlConnectionModel test it for null before using it.
        /// </summary>
        private readonly IDatabaseSupport databaseSupport;
        /// <summary>
        /// Passed to the base class through the DatabaseType override. After the parameterless
        /// constructor it holds the enum's default value.
        /// </summary>
        private readonly SharedDatabaseTypeEnum.DatabaseType databaseType;

        /// <summary>
        /// Leaves both fields at their defaults, so there is no wrapped support. With no wrapped
        /// support, SqlDialect returns null and GetXmlConnectionModel throws NotSupportedException.
        /// </summary>
        public CustomConnectorSupport()
        {
        }

        public CustomConnectorSupport(SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            // The wrapped support is always the type's own support, not a custom connector. The wrapped support
            // and the reported type come from the same constructor argument.
            this.databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(databaseType, isCustomConnector: false);
            this.databaseType = databaseType;
        }

        /// <summary>
        /// From here on, each capability flag, text and image is read from the wrapped support on
        /// every access rather than cached, so each one matches the wrapped type.
        /// </summary>
        public bool CanCreateImportCommand => databaseSupport.CanCreateImportCommand;

        public bool CanExportExtendedPropertiesOrComments => databaseSupport.CanExportExtendedPropertiesOrComments;

        public bool CanFilterBySchema => databaseSupport.CanFilterBySchema;

        public bool CanGetDatabases => databaseSupport.CanGetDatabases;

        public bool CanImportToCustomFields => databaseSupport.CanImportToCustomFields;

        public bool CanImportRowCountAndStatistics => databaseSupport.CanImportRowCountAndStatistics;

        public bool CanImportReportsUsage => databaseSupport.CanImportReportsUsage;

        public string ChooseObjectPageDescriptionText => databaseSupport.ChooseObjectPageDescriptionText;

        public string ExportToDatabaseButtonDescription => databaseSupport.ExportToDatabaseButtonDescription;

        public string EmptyScriptMessage => databaseSupport.EmptyScriptMessage;

        public bool HasExtendedPropertiesExport => databaseSupport.HasExtendedPropertiesExport;

        public bool HasImportUsingCustomFields => databaseSupport.HasImportUsingCustomFields;

        public bool CanImportDependencies => databaseSupport.CanImportDependencies;

        public bool HasSslSettings => databaseSupport.HasSslSettings;

        public string HostPlaceholder => databaseSupport.HostPlaceholder;

        public bool IsSchemaType => databaseSupport.IsSchemaType;

        public PanelTypeEnum.PanelType PanelType => databaseSupport.PanelType;

        public bool ShouldForceFullReimport => databaseSupport.ShouldForceFullReimport;

        public bool SupportsReadingExternalDependencies => databaseSupport.SupportsReadingExternalDependencies;

        public bool SupportsReadingDefinitionsFromSeparateQueries => databaseSupport.SupportsReadingDefinitionsFromSeparateQueries;

        public Image TypeImage => databaseSupport.TypeImage;

        public Image TypeUserImage => databaseSupport.TypeUserImage;

        public LoadObjectTypeEnum TypeOfExportToDatabase => databaseSupport.TypeOfExportToDatabase;

        public bool CanGenerateDDLScript => databaseSupport.CanGenerateDDLScript;

        public bool IsImportingTriggers => databaseSupport.IsImportingTriggers;

        public bool IsImportingRelations => databaseSupport.IsImportingRelations;

        public bool IsImportingUniqueConstraints => databaseSupport.IsImportingUniqueConstraints;

        public bool IsImportingLinkedSources => databaseSupport.IsImportingLinkedSources;

        public bool IsAssigningLinkedSourcesToObjects => databaseSupport.IsAssigningLinkedSourcesToObjects;

        /// <summary>
        /// Replaces the base class's type with the stored one, so logic in the base class sees the
        /// wrapped database type.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => this.databaseType;

        /// <summary>
        /// The null-conditional read makes the dialect null, rather than an exception, when there
        /// is no wrapped support.
        /// </summary>
        public override SqlLanguage? SqlDialect => databaseSupport?.SqlDialect;

        /// <summary>
        /// Operations from here pass their arguments through unchanged, including the optional
        /// owner form. The caller gets the wrapped support's results, messages and exceptions
        /// directly.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version,
            Form owner = null) => databaseSupport.CheckVersion(connection, version, owner);

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString,
            int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) => databaseSupport.ExportExtendedPropertiesOrComments(exportWorker, connectionString,
            currentDatabaseId, chooseCustomFieldsUserControl, chooseObjectTypesUserControl, owner);

        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler) => databaseSupport.GetDatabases(connectionString, splashScreenManager, name, warehouse, exceptionHandler);


        public string GetDbmsVersion(object connection) => databaseSupport.GetDbmsVersion(connection);


        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) => databaseSupport.GetExtendedProperties(connection, host, schemas);


        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker,
            string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl,
            ChooseObjectTypesUserControl chooseObjectTypesUserControl) => databaseSupport.GetExtendedPropertiesOrCommentsScriptLines(exportWorker,
            connectionString, currentDatabaseId, chooseCustomFieldsUserControl, chooseObjectTypesUserControl);

        public string GetFriendlyDisplayNameForImport(bool isLite) => databaseSupport.GetFriendlyDisplayNameForImport(isLite);

        public DateTime? GetServerTime(object connection) => databaseSupport.GetServerTime(connection);

        /// <summary>
        /// Synchronization is not delegated. It always builds a custom-connector query, and passes
        /// it the type obtained by converting the wrapped support's TypeValue string back to the
        /// enum, not the stored databaseType field.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(
            SynchronizeParameters synchronizeParameters) =>
            new SynchronizeCustomConnector(synchronizeParameters, SharedDatabaseTypeEnum.StringToType(databaseSupport.TypeValue));

        public DatabaseType GetTypeForCommands() => databaseSupport.GetTypeForCommands();


        public DatabaseVersionUpdate GetVersion(object connection) => databaseSupport.GetVersion(connection);


        public ConnectionBase GetXmlConnectionModel()
        {
            // With no wrapped support there is no model to return, so this throws
            // NotSupportedException before any dereference.
            if (databaseSupport == null)
            {
                throw new NotSupportedException();
            }
            return databaseSupport.GetXmlConnectionModel();
        }

        /// <summary>
        /// The elements list is passed by ref, so any list the wrapped support assigns to it
        /// replaces the caller's.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements,
            ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl,
            IExceptionHandler exceptionHandler) => databaseSupport.PrepareElements(databaseRow,
            ref elements, elementsButtonEdit, elementsCountLabelControl, exceptionHandler);

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) => databaseSupport.ProcessException(ex, name, warehouse, owner);

        public bool ShouldSynchronizeComputedFormula(object connection) => databaseSupport.ShouldSynchronizeComputedFormula(connection);

        public bool ShouldSynchronizeParameters(object connection) => databaseSupport.ShouldSynchronizeParameters(connection);

        /// <summary>
        /// The message is also passed by ref, so text set by the wrapped validation comes back to
        /// the caller along with the result.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message) => databaseSupport.ValidateDatabase(connectionString, name, ref message);
    }
}
