/*
 * Describes how the application handles an Amazon QuickSight source through fixed capability
 * flags, images and texts that decide which features are offered for this type. The version, DBMS
 * version and server time methods never read the connection: they return version 1.1, the string
 * "1" and the local clock. Synchronization goes through the base class hook, which gets a
 * SynchronizeAmazonQuickSight built from the supplied parameters, and command-line XML uses a
 * fresh AmazonQuickSightConnection. Several members tied to features flagged off, such as database
 * listing, extended property export and database validation, throw NotImplementedException when
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.AmazonQuickSight;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;
using Brivitro.App.UserControls;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class AmazonQuickSightSupport : DatabaseSupportBase, IDatabaseSupport
    {

        #region Properties

        /// <summary>
        /// Enabled here, which pairs with GetXmlConnectionModel returning a real connection model
        /// for import commands.
        /// </summary>
        public bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;

        public bool CanImportRowCountAndStatistics => false;

        public bool CanImportReportsUsage => false;

        /// <summary>
        /// Reading this property throws, as do ExportToDatabaseButtonDescription and
        /// TypeOfExportToDatabase, so no export-to-database text or type is provided for
        /// QuickSight.
        /// </summary>
        public string ChooseObjectPageDescriptionText => throw new NotImplementedException();

        public string ExportToDatabaseButtonDescription => throw new NotImplementedException();

        public string EmptyScriptMessage => "The script is not available.";

        public bool HasExtendedPropertiesExport => false;

        public bool CanImportDependencies => false;

        public bool HasSslSettings => false;

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.AmazonQuickSight;

        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public Image TypeImage => Resources.Resources.amazon_quicksight_16;

        public Image TypeUserImage => Resources.Resources.amazon_quicksight_user_16;

        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotImplementedException();

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        /// <summary>
        /// Linked sources are the only related items this type imports and assigns to objects;
        /// triggers, relations and unique constraints are all off.
        /// </summary>
        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;

        /// <summary>
        /// Empty, so no example host is offered as a hint, unlike the ARN sample used for S3.
        /// </summary>
        public string HostPlaceholder => string.Empty;

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight;

        #endregion


        /// <summary>
        /// Ignores both the connection and the passed version and returns this type every time.
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight;
        }

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotImplementedException();
        }

        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Fixed text that agrees with the major version 1 returned by GetVersion.
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            return "1";
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The isLite flag makes no difference; the base class display name is returned either way.
        /// </summary>
        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Uses the local machine clock rather than UTC, unlike AmazonS3Support.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            return DateTime.Now;
        }
        /// <summary>
        /// Base class hook that creates the QuickSight-specific synchronize query from the
        /// parameters it receives.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeAmazonQuickSight(synchronizeParameters);
        }


        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.AmazonQuickSight;
        }

        /// <summary>
        /// Constant version 1, update 1, built without touching the connection.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate { Version = 1, Update = 1 };
        }

        public ConnectionBase GetXmlConnectionModel()
        {
            return new AmazonQuickSightConnection();
        }

        /// <summary>
        /// Nothing to prepare: elements and both controls are left as they are, and true is
        /// returned.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        /// <summary>
        /// The name and warehouse are not used; only the exception message is shown, in an error
        /// box owned by owner.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }

        /// <summary>
        /// Returns true for any connection, including null.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return true;
        }

        public bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        /// <summary>
        /// Throws for every input, so the message reference is never filled.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            throw new NotImplementedException();
        }
    }
}
