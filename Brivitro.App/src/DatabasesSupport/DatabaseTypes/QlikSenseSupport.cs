/*
 * Describes the Qlik Sense cloud source through fixed flags, fixed texts and factory members, and
 * serves as a base class whose virtual members a subclass can replace.
 * GetSynchronizeModelFromSupport hands synchronization to SynchronizeQlikSense,
 * GetXmlConnectionModel and GetTypeForCommands choose the connection model and the commands enum
 * value, and GetFilterObjectTypes limits filtering to reports and tables. Most unsupported
 * operations throw NotSupportedException, but ExportExtendedPropertiesOrComments and
 * TypeOfExportToDatabase throw NotImplementedException. Version values are fixed, and server time
 * is local time.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.QlikSense;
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
    /// Base descriptor for the cloud analytics platform. The on-premises variant derives from it
    /// and overrides the virtual members: panel type, host placeholder, schema filtering, commands
    /// type and connection model.
    /// </summary>
    internal class QlikSenseSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        #region DatabaseSupportBase members

        #region DatabaseSupport settings        
        /// <summary>
        /// False, which keeps the export members that throw from being needed.
        /// </summary>
        public bool CanExportExtendedPropertiesOrComments => false;
        /// <summary>
        /// Virtual; the on-premises subclass turns schema filtering on.
        /// </summary>
        public virtual bool CanFilterBySchema => false;
        public bool CanGetDatabases => false;
        /// <summary>
        /// True here, unlike the Purview and report server descriptors, which both return false.
        /// </summary>
        public bool CanImportToCustomFields => true;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public string ExportToDatabaseButtonDescription => "Export comments to database";
        public string EmptyScriptMessage => "The script is not available.";
        public bool HasExtendedPropertiesExport => false;
        public bool CanImportDependencies => false;
        public bool HasSslSettings => false;
        public bool IsSchemaType => false;
        /// <summary>
        /// Virtual, so a subclass can choose its own connection panel.
        /// </summary>
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.QlikSense;
        public bool ShouldForceFullReimport => true;        
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public System.Drawing.Image TypeImage => Resources.Resources.qliksense_16;
        public System.Drawing.Image TypeUserImage => Resources.Resources.qliksense_user_16;
        /// <summary>
        /// Throws on read; CanExportExtendedPropertiesOrComments is false, so this getter is not
        /// needed.
        /// </summary>
        public LoadObjectTypeEnum TypeOfExportToDatabase { get { throw new NotImplementedException(); } }
        public bool CanGenerateDDLScript => false;
        #endregion

        #region Refresh and Show Comments Form
        public bool IsImportingTriggers => false;
        /// <summary>
        /// True, while the Purview and report server descriptors do not import relations.
        /// </summary>
        public bool IsImportingRelations => true;
        public bool IsImportingUniqueConstraints => false;
        public bool IsImportingLinkedSources => true;
        public bool IsAssigningLinkedSourcesToObjects => true;
        #endregion

        #region DatabaseSupport members

        /// <summary>
        /// CheckVersion returns this value, so a subclass that overrides it also changes what
        /// CheckVersion reports without overriding CheckVersion.
        /// </summary>
        protected override Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType =>
            Shared.Enums.SharedDatabaseTypeEnum.DatabaseType.QlikSense;
        /// <summary>
        /// Example host shown in the connection form; the on-premises subclass replaces it with a
        /// server address.
        /// </summary>
        public virtual string HostPlaceholder =>
            "https://cloudtenant.eu.qlikcloud.com";

        /// <summary>
        /// Never rejects a version: the connection, version and owner arguments are ignored.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // NotImplementedException, unlike the NotSupportedException that the other unsupported
            // members here throw.
            throw new NotImplementedException();
        }

        public List<string> GetDatabases(string connectionString, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            // Always empty, which agrees with CanGetDatabases being false.
            return new List<string>();
        }

        public string GetDbmsVersion(object connection)
        {
            // A fixed "1" that ignores the connection; it matches Version = 1 in GetVersion.
            return "1";
        }

        /// <summary>
        /// Throws here and in the on-premises override, so callers must not ask this source for
        /// extended properties.
        /// </summary>
        public virtual List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotSupportedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            // isLite is ignored, so full and lite imports show the same FriendlyDisplayName.
            return FriendlyDisplayName;
        }

        public DateTime? GetServerTime(object connection)
        {
            // Local machine time, not time read from the server.
            return DateTime.Now;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // All synchronization work goes to SynchronizeQlikSense, which receives the parameters
            // unchanged.
            return new SynchronizeQlikSense(synchronizeParameters);
        }
        /// <summary>
        /// Virtual, so a subclass can map itself to a different commands enum value.
        /// </summary>
        public virtual DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.QlikSense;
        }

        /// <summary>
        /// Build is not set, so it keeps the type's default value, unlike the other descriptors,
        /// which set it to 1.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate()
            {
                Version = 1,
                Update = 1
            };
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            // Returns a new QlikSenseConnection on each call; a subclass can override this to
            // supply its own model.
            return new QlikSenseConnection();
        }

        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Shows only ex.Message, as a modal error box owned by owner; name and warehouse are
            // not used.
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }

        /// <summary>
        /// False, so computed formulas are not synchronized, whatever the connection.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// Reports and tables are the only filter types here, whereas the report server descriptor
        /// uses reports and datasets; a new array is built on each call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Report, FilterObjectTypeEnum.FilterObjectType.Table };

        public bool ShouldSynchronizeParameters(object connection)
        {
            // False, so parameters are not synchronized for this source either.
            return false;
        }

        /// <summary>
        /// Throws instead of returning false, so callers must not validate a database for this
        /// source.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            throw new NotSupportedException();
        }
        #endregion

        #endregion
    }
}
