/*
 * Describes an OpenLineage source to the database-support layer. Database listing, extended
 * properties, script lines, comment export and validation all throw NotSupportedException, yet the
 * type turns on schema filtering, forced full reimport, linked-source import and assignment, and
 * synchronization of computed formulas and parameters. Version data is fixed: the DBMS version is
 * "1" and GetVersion returns 1.1 whatever connection is passed. Errors are shown to the user in a
 * modal message box, and the base class gets its synchronization model as a SynchronizeOpenLineage
 * from GetSynchronizeModelFromSupport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.OpenLineage;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class OpenLineageSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => true;
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText => throw new NotSupportedException();
        public string ExportToDatabaseButtonDescription => throw new NotSupportedException();
        /// <summary>
        /// Text given for the empty-script case, in contrast to the empty string used by the
        /// OpenAPI type.
        /// </summary>
        public string EmptyScriptMessage => "The script is not available.";
        public bool HasExtendedPropertiesExport => false;
        public bool CanImportDependencies => false;
        public bool HasSslSettings => false;
        public bool IsSchemaType => false;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.OpenLineage;
        /// <summary>
        /// Set to true, so every import of this type is flagged for a full reimport.
        /// </summary>
        public bool ShouldForceFullReimport => true;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public Image TypeImage => Resources.Resources.openlineage_16;
        public Image TypeUserImage => Resources.Resources.openlineage_user_16;
        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        /// <summary>
        /// Linked sources are both imported here and, through the next flag, assigned to objects.
        /// </summary>
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;
        /// <summary>
        /// An empty string rather than null.
        /// </summary>
        public string HostPlaceholder => string.Empty;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.OpenLineage;

        /// <summary>
        /// Ignores both the connection and the version and always returns OpenLineage, so no
        /// version is rejected.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.OpenLineage;
        }
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws rather than returning an empty list, so a caller must rely on CanGetDatabases
        /// being false.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// A fixed "1" whatever connection is passed.
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            return "1";
        }
        /// <summary>
        /// Throws NotSupportedException rather than returning an empty list.
        /// </summary>
        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            throw new NotSupportedException();
        }
        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            // Throws NotSupportedException, matching CanExportExtendedPropertiesOrComments being
            // false.
            throw new NotSupportedException();
        }
        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            // Ignores isLite and returns the base class's FriendlyDisplayName.
            return FriendlyDisplayName;
        }
        public DateTime? GetServerTime(object connection)
        {
            // The local machine's time in its own time zone, not UTC, since there is no server to
            // ask.
            return DateTime.Now;
        }
        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.OpenLineage;
        }
        /// <summary>
        /// Always 1.1 with Build left unset, whatever the connection.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate
            {
                Version = 1,
                Update = 1
            };
        }
        public ConnectionBase GetXmlConnectionModel()
        {
            // A new OpenLineageConnection on each call, used as this type's XML connection model.
            return new OpenLineageConnection();
        }
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            return true;
        }
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Shows the exception's message in a modal error box with an OK button, owned by owner
            // if one is given. The name and warehouse arguments are not used, and ex must not be
            // null because its Message is read.
            GeneralMessageBoxesHandling.Show(ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                owner: owner);
        }
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return true;
        }

        /// <summary>
        /// A new array on each call with five object types in this order: Primary, Table, View,
        /// StoredProcedure, Function.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Primary,
            FilterObjectTypeEnum.FilterObjectType.Table, FilterObjectTypeEnum.FilterObjectType.View, FilterObjectTypeEnum.FilterObjectType.StoredProcedure,
            FilterObjectTypeEnum.FilterObjectType.Function };

        /// <summary>
        /// Parameters are always synchronized, whatever the connection.
        /// </summary>
        public bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            // Throws on every call, so validation cannot be used for this type.
            throw new NotSupportedException();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // Builds the SynchronizeOpenLineage model from the parameters the base class passes
            // in.
            return new SynchronizeOpenLineage(synchronizeParameters);
        }
    }
}
