/*
 * Describes the Purview source to the rest of the application through fixed flags, fixed texts and
 * a few factory members, and declares no fields of its own. GetSynchronizeModelFromSupport hands
 * synchronization to a SynchronizePurview model built from the given parameters,
 * GetXmlConnectionModel supplies a PurviewConnection, and GetTypeForCommands maps the source onto
 * the commands enum. The export and filter-rule members throw NotImplementedException, so the Can
 * and Has flags must be checked before they are called. GetExtendedProperties, GetDatabases and
 * ValidateDatabase return empty or accepting results instead of throwing.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.Purview;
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
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Descriptor for the cloud data-governance catalog source. Version, DBMS version text and
    /// server time are fixed or local values, not values read from a connection.
    /// </summary>
    internal class PurviewSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        #region DatabaseSupportBase members

        #region DatabaseSupport settings        
        /// <summary>
        /// Export to the database is switched off, and that is what keeps the throwing members
        /// TypeOfExportToDatabase, ExportExtendedPropertiesOrComments and
        /// GetExtendedPropertiesOrCommentsScriptLines from being needed.
        /// </summary>
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        /// <summary>
        /// False here, which agrees with GetDatabases below always returning an empty list.
        /// </summary>
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public string ExportToDatabaseButtonDescription => "Export comments to database";
        public string EmptyScriptMessage => "The script is not available.";
        public bool HasExtendedPropertiesExport => false;
        /// <summary>
        /// This is a separate flag from CanImportToCustomFields, which is false, so changing one
        /// does not change the other.
        /// </summary>
        public bool HasImportUsingCustomFields => true;
        public bool CanImportDependencies => false;
        public bool HasSslSettings => false;
        public bool HasEnabledProfiling => false;
        /// <summary>
        /// Null means the connection form has no example host for this source, unlike the Qlik
        /// descriptor, which supplies one.
        /// </summary>
        public string HostPlaceholder => null;
        public bool IsSchemaType => false;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Purview;
        /// <summary>
        /// True, so every import is a full reimport rather than an incremental one.
        /// </summary>
        public bool ShouldForceFullReimport => true;        
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public System.Drawing.Image TypeImage => Resources.Resources.purview_16;
        public System.Drawing.Image TypeUserImage => Resources.Resources.purview_user_16;
        /// <summary>
        /// Throws on read; CanExportExtendedPropertiesOrComments is false, so export paths should
        /// not reach it.
        /// </summary>
        public LoadObjectTypeEnum TypeOfExportToDatabase { get { throw new NotImplementedException(); } }
        public bool CanGenerateDDLScript => false;
        #endregion

        #region Refresh and Show Comments Form
        public bool IsImportingTriggers => false;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => false;
        /// <summary>
        /// Linked sources are both imported and assigned to objects, while triggers, relations and
        /// unique constraints are not imported.
        /// </summary>
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;
        #endregion

        #region DatabaseSupport members

        /// <summary>
        /// Supplies the value that CheckVersion returns, so changing it also changes what
        /// CheckVersion reports.
        /// </summary>
        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.Purview;

        /// <summary>
        /// Returns DatabaseType whatever the connection and version are, so a version is never
        /// rejected; owner is not used.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotImplementedException();
        }
        public string GetDbmsVersion(object connection)
        {
            // A fixed label is returned instead of a number, so anything parsing this text as a
            // version will not get digits.
            return "Purview";
        }
        /// <summary>
        /// Returns an empty list instead of throwing, so callers that enumerate the result get no
        /// properties.
        /// </summary>
        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws on every call; CanFilterBySchema is false, so schema filter rules are not built
        /// for this source.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            // isLite is ignored, so full and lite imports show the same FriendlyDisplayName from
            // the base class.
            return FriendlyDisplayName;
        }

        public DateTime? GetServerTime(object connection)
        {
            // UTC, unlike the report server and Qlik descriptors, which return local DateTime.Now.
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Virtual so a derived descriptor can supply another connection model.
        /// </summary>
        public virtual ConnectionBase GetXmlConnectionModel()
        {
            // Each call returns a new PurviewConnection, so callers do not share one instance.
            return new PurviewConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // Synchronization for this source is done entirely by SynchronizePurview, which
            // receives the parameters unchanged.
            return new SynchronizePurview(synchronizeParameters);
        }
        public DatabaseType GetTypeForCommands()
        {
            // Maps the source to the commands enum, which is a different enum from the
            // SharedDatabaseTypeEnum value returned by DatabaseType.
            return Brivitro.Data.Commands.Enums.DatabaseType.Purview;
        }

        /// <summary>
        /// The version is always 1.1.1; the connection is ignored.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            // A new object is built on each call, so a caller changing the returned version does
            // not affect later calls.
            return new DatabaseVersionUpdate()
            {
                Build = 1,
                Update = 1,
                Version = 1
            };
        }

        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Only ex.Message is shown, as a modal error box owned by owner; name and warehouse
            // are not used.
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }

        /// <summary>
        /// False, so computed formulas are not synchronized for this source, whatever the
        /// connection.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// False, so parameters are not synchronized either.
        /// </summary>
        public bool ShouldSynchronizeParameters(object connection)
        {
            return false;
        }

        /// <summary>
        /// Always accepts, so no validation message is ever set.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }

        /// <summary>
        /// Always empty, which agrees with CanGetDatabases being false.
        /// </summary>
        public List<string> GetDatabases(string connectionString, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            return new List<string>();
        }
        #endregion

        #endregion
    }
}
