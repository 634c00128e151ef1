/*
 * Describes how a Hive metastore stored in MySQL behaves through fixed flags, images and texts,
 * with methods that return constants or empty results, a version lookup, two factories and an
 * error dialog. Both version methods ask MySQLCoreSupport for the version string of the connection
 * object they get. GetVersion calls it directly rather than through GetDbmsVersion, so overriding
 * GetDbmsVersion alone would not change GetVersion. Export and the extended-property methods do no
 * work, and ProcessException turns any exception into a modal error box.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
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
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Parsers.Domain;
using Brivitro.App.Data.HiveMetastore;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for a Hive metastore kept in a MySQL database: the metastore is reached over
    /// MySqlConnector and read by the metastore reader.
    /// </summary>
    internal class HiveMetastoreMySQLSupport : DatabaseSupportBase, IDatabaseSupport
    {
        /// <summary>
        /// Dependencies, triggers, relations, unique constraints, row counts and schema filtering
        /// are all off, while SSL settings and database listing are on. Each flag is a constant
        /// that a subclass may override.
        /// </summary>
        public virtual bool CanImportDependencies => false;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => false;
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        public virtual bool CanImportRowCountAndStatistics => false;
        public virtual bool CanImportReportsUsage => false;
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => true;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => false;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual bool CanGenerateDDLScript => false;
        public virtual bool IsImportingTriggers => false;
        public virtual bool IsImportingRelations => false;
        public virtual bool IsImportingUniqueConstraints => false;
        public virtual bool IsImportingLinkedSources => false;
        public virtual bool IsAssigningLinkedSourcesToObjects => false;
        /// <summary>
        /// Declared with override, like ShowSchemasOnTree below, so it replaces a base-class member
        /// instead of implementing the interface.
        /// </summary>
        public override bool CanCreateImportCommand => true;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public virtual string EmptyScriptMessage => string.Empty;
        public virtual string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.HiveMetastoreMySQL;
        public virtual Image TypeImage => Brivitro.Resources.Resources.hive_16;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.hive_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        /// <summary>
        /// Schemas are kept off the tree, in line with CanFilterBySchema being false.
        /// </summary>
        public override bool ShowSchemasOnTree => false;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL;

        /// <summary>
        /// Returns DatabaseType without looking at the connection or version, so every metastore
        /// version is accepted as HiveMetastoreMySQL.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }

        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // No export takes place; only the worker, if there is one, is marked finished.
            exportWorker?.SetResult();
        }

        public virtual List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            // A fresh empty list, whatever the connection, host or schemas.
            return new List<string>();
        }

        public virtual IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            // No script lines; the cached empty array avoids an allocation.
            return Array.Empty<string>();
        }

        /// <summary>
        /// The same name is returned whether or not isLite is set.
        /// </summary>
        public virtual string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        public virtual string GetDbmsVersion(object connection)
        {
            // Reading the version from the connection is left entirely to MySQLCoreSupport, which
            // receives the connection object unchanged.
            return MySQLCoreSupport.GetVersionString(connection);
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // No server time is offered for this type, for any connection.
            return null;
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            string versionString = MySQLCoreSupport.GetVersionString(connection);
            // A null or empty string yields null instead of a DatabaseVersionUpdate built from
            // nothing.
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            // The metastore has its own command type, separate from plain MySQL.
            return Brivitro.Data.Commands.Enums.DatabaseType.HiveMetastoreMySQL;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            // A new connection model on each call.
            return new HiveMetastoreMySQLConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // Builds a new SynchronizeHiveMetastoreMySQL from the given parameters each time it is
            // called.
            return new SynchronizeHiveMetastoreMySQL(synchronizeParameters);
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            // The elements pass unchanged and success is reported; none of the controls or the
            // handler are touched.
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            // Parameters are synchronized and computed formulas are not, for any connection.
            return true;
        }

        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            // Every database name is accepted and message keeps the value it came in with.
            return true;
        }

        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            // Returns a new empty list; the connection string, name, warehouse, splash screen and
            // handler are not used.
            return new List<string>();
        }

        public virtual void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Shows the exception's message in a modal error box, parented to owner when one is
            // given. ex must be non-null because its Message is read directly; name and warehouse
            // are not used.
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }
    }
}
