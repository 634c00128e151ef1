/*
 * Describes the SAP BusinessObjects source to the shared database-support framework. A set of
 * capability flags tells the framework which features to offer. Several members, including those
 * behind disabled features such as listing databases or exporting extended properties, throw
 * NotSupportedException instead of returning a value. A caller that ignores a false flag and calls
 * the matching member gets that exception. Import runs through GetSynchronizeModelFromSupport,
 * which passes the synchronization parameters to a SynchronizeSapBusinessObjects instance.
 * Version, DBMS version and server time are fixed or local values and are not read from the
 * connection.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.SapBusinessObjects;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DatabaseType = Brivitro.Data.Commands.Enums.DatabaseType;
using SharedDatabaseTypeEnum = Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Combines the shared behaviour of DatabaseSupportBase with the IDatabaseSupport contract; the
    /// state here is constants and throwing stubs.
    /// </summary>
    class SapBusinessObjectsSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;

        /// <summary>
        /// Reading this property throws, so no SAP page may ask for it.
        /// </summary>
        public string ChooseObjectPageDescriptionText
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public string ExportToDatabaseButtonDescription
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public string EmptyScriptMessage => "The script is not available.";

        public bool HasExtendedPropertiesExport => false;

        public bool CanImportDependencies => false;

        public bool HasSslSettings => false;

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SapBusinessObjects;

        /// <summary>
        /// Tells the framework that a full reimport is required for this source.
        /// </summary>
        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingViewsDefinitionsFromSeparateQueries => false;

        public bool SupportsReadingJobsDefinitionsFromSeparateQueries => false;

        public Image TypeImage => Brivitro.Resources.Resources.sap;

        public Image TypeUserImage => Brivitro.Resources.Resources.sap_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public bool CanGenerateDDLScript => false;

        /// <summary>
        /// Example host text for the connection form; the user replaces BACKEND_SERVER_NAME with
        /// the real server.
        /// </summary>
        public string HostPlaceholder => "http://BACKEND_SERVER_NAME:6405/biprws";

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        /// <summary>
        /// Linked sources are both imported and attached to the imported objects, unlike triggers,
        /// relations and unique constraints.
        /// </summary>
        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        /// <summary>
        /// Supplies the type to DatabaseSupportBase, which is the only place that reads it here.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects;

        /// <summary>
        /// Ignores the connection and version and returns the SAP type. A version check therefore
        /// cannot report a mismatch.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate
            version, Form owner = null)
            => SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects;

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, 
            int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, 
            ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotSupportedException();
        }

        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, 
            IImportExceptionHandler exceptionHandler)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns "1" without using the connection, in line with GetVersion's fixed 1.1.
        /// </summary>
        public string GetDbmsVersion(object connection)
            => "1";

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString,
            int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, 
            ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotSupportedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite) => FriendlyDisplayName;

        /// <summary>
        /// Uses the local machine clock, not the server's. The two can differ when the machines are
        /// in different time zones.
        /// </summary>
        public DateTime? GetServerTime(object connection)
            => DateTime.Now;

        /// <summary>
        /// Factory used by the base class. Each call creates a new synchronizer bound to the given
        /// parameters.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters 
            synchronizeParameters)
            => new SynchronizeSapBusinessObjects(synchronizeParameters);

        public DatabaseType GetTypeForCommands() => Brivitro.Data.Commands.Enums.DatabaseType.SapBusinessObjects;

        /// <summary>
        /// Constant Version 1, Update 1 whatever the connection, so version-based branching always
        /// sees the same value.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
            => new DatabaseVersionUpdate { Version = 1, Update = 1 };

        /// <summary>
        /// Returns a fresh, unfilled SAP connection model for XML connection descriptions.
        /// </summary>
        public ConnectionBase GetXmlConnectionModel() => new SapBusinessObjectsConnection();

        /// <summary>
        /// Reports success without touching elements or the UI controls, so the caller's element
        /// list passes through unchanged.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
            => true;

        /// <summary>
        /// Shows only ex.Message in an error box. The name and warehouse arguments are not used.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
            => GeneralMessageBoxesHandling.Show(ex.Message,
                    "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                    owner: owner);

        public bool ShouldSynchronizeComputedFormula(object connection) => true;

        /// <summary>
        /// Builds a new array on each call, limiting filtering to datasets, dashboards and reports.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.Dataset,
            FilterObjectTypeEnum.FilterObjectType.Dashboard, FilterObjectTypeEnum.FilterObjectType.Report };

        public bool ShouldSynchronizeParameters(object connection) => true;

        /// <summary>
        /// Throws even though CanGetDatabases is false, so database validation is never available
        /// for this source.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
            => throw new NotSupportedException();
    }
}
