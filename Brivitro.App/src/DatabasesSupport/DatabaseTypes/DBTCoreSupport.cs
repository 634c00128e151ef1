/*
 * Describes a dbt Core source, which is imported into a documentation database and cannot list
 * databases, by pairing capability flags with fixed answers for the connection, version and
 * server-time queries. Most flags report false; relations, unique constraints, forced full
 * reimport and parameter synchronization report true. Members tied to extended-property export,
 * database listing, validation and connection testing throw NotSupportedException instead of
 * returning a value. Synchronization is handed to a SynchronizeDBTCore model built from the given
 * parameters. Several members are virtual, so a derived type can replace the host placeholder,
 * panel, version check, display name, command type and XML connection model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Data;
using Brivitro.App.Data.DBTCore;
using Brivitro.App.Helpers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.CustomMessageBox;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Models;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Type = System.Type;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// DBTCore is method of documentation DBT project and gives dbo access to it's content for users.
    /// Because of that, it can only be imported to documentation database. It cannot get databases.
    /// </summary>
    internal class DBTCoreSupport : DatabaseSupportBase, IDatabaseSupport, IDatabaseSupportShared
    {
        #region Capabilities section

        /// <summary>
        /// Each flag in this first group reports false, which declares that schema filtering,
        /// database listing, custom-field import, statistics and usage import are not offered for
        /// this type.
        /// </summary>
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        public bool CanGetDatabases => false;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        /// <summary>
        /// Reading either of these two properties throws NotSupportedException instead of returning
        /// text, unlike EmptyScriptMessage below, which returns an empty string.
        /// </summary>
        public string ChooseObjectPageDescriptionText { get { throw new NotSupportedException(); } }
        public string ExportToDatabaseButtonDescription { get { throw new NotSupportedException(); } }
        public string EmptyScriptMessage { get { return string.Empty; } }
        public bool HasExtendedPropertiesExport => false;
        public bool HasSslSettings => false;
        /// <summary>
        /// Virtual so a derived type can supply a placeholder; here it returns null.
        /// </summary>
        public virtual string HostPlaceholder { get { return null; } }
        public bool IsSchemaType => false;
        public virtual PanelTypeEnum.PanelType PanelType { get { return PanelTypeEnum.PanelType.DBTCore; } }
        /// <summary>
        /// The only flag set true in this group, so imports of this type are reported as needing a
        /// full reimport every time.
        /// </summary>
        public bool ShouldForceFullReimport => true;
        public bool SupportsReadingExternalDependencies { get { return false; } }
        public bool SupportsReadingDefinitionsFromSeparateQueries { get { return false; } }
        public Image TypeImage { get { return Brivitro.Resources.Resources.dbt_16; } }
        public Image TypeUserImage { get { return Brivitro.Resources.Resources.dbt_user_16; } }

        /// <summary>
        /// Throws on read, matching the absent database-export support.
        /// </summary>
        public LoadObjectTypeEnum TypeOfExportToDatabase { get { throw new NotSupportedException(); } }

        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => false;
        /// <summary>
        /// Relations and unique constraints are imported even though triggers, linked sources and
        /// dependencies are not.
        /// </summary>
        public bool IsImportingRelations => true;
        public bool IsImportingUniqueConstraints => true;
        public bool IsImportingLinkedSources => false;
        public bool IsAssigningLinkedSourcesToObjects => false;
        /// <summary>
        /// The shared enum value is DBT, while GetTypeForCommands returns the separate command enum
        /// value DBTCore.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType { get { return SharedDatabaseTypeEnum.DatabaseType.DBT; } }
        public bool CanImportDependencies => false;
        #endregion
        /// <summary>
        /// Ignores the connection and the version it receives and never shows a prompt, so it
        /// always returns DBT and never null.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.DBT;
        }

        /// <summary>
        /// Throws in every case, consistent with CanExportExtendedPropertiesOrComments being false.
        /// </summary>
        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws in every case, consistent with CanGetDatabases being false.
        /// </summary>
        public List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the fixed literal without reading the connection.
        /// </summary>
        public string GetDbmsVersion(object connection)
        {
            return "VERSION";
        }

        public List<String> GetExtendedProperties(object connection, string host = null, List<String> schemas = null)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The isLite argument is ignored; both modes get the same FriendlyDisplayName.
        /// </summary>
        public virtual string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// The connection argument is not used; the result is the local machine clock converted to
        /// UTC.
        /// </summary>
        public DateTime? GetServerTime(object connection)
        {
            // it's not possible to retrieve actual server time from DBT Core Catalog
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Each call builds a new SynchronizeDBTCore from the given parameters.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeDBTCore(synchronizeParameters);
        }

        /// <summary>
        /// Virtual so a derived type can map itself to another command type.
        /// </summary>
        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.DBTCore;
        }

        /// <summary>
        /// Always reports version 1, build 1, update 1 without querying the connection;
        /// CheckVersion does not compare it to any range.
        /// </summary>
        public DatabaseVersionUpdate GetVersion(object connection)
        {
            return new DatabaseVersionUpdate() { Version = 1, Build = 1, Update = 1 };
        }

        /// <summary>
        /// Returns a new DBTCoreConnection on each call.
        /// </summary>
        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new DBTCoreConnection();
        }


        /// <summary>
        /// Returns true without assigning to the ref elements argument or touching the edit and
        /// label controls, so the caller's element list stays as it was.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            // element doesn't making sense in this database
            return true;
        }

        /// <summary>
        /// Throws instead of handling the exception, so the original exception is not processed
        /// here.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Computed formulas are never reported as needing synchronization for this type.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        // dbt core don't have table by table syncing
        public bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        /// <summary>
        /// Throws in every case instead of setting message, so no validation result is ever
        /// produced.
        /// </summary>
        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Throws in every case; no connection test is available for this type.
        /// </summary>
        public ConnectionResult TryConnection(DatabaseRow databaseRow)
        {
            throw new NotSupportedException();
        }        
    }
}
