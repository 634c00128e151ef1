/*
 * Plugs Snowflake into the shared database-support framework. It imports dependencies, relations,
 * unique constraints and row counts, can generate DDL, and sets the SQL dialect for parsing, while
 * comment export and extended properties return empty results. GetDatabases opens its own
 * connection from a connection string. The version and server time are read by ReadScalar on a
 * connection the caller passes in, so each of those calls makes one round trip. GetDbmsVersion and
 * GetVersion each issue their own CURRENT_VERSION query rather than sharing one.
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
using Snowflake.Data.Client;
using Brivitro.App.Data.Snowflake;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for Snowflake. Databases are listed with SHOW DATABASES; the version and server time
    /// come from queries on an open connection.
    /// </summary>
    internal class SnowflakeSupport : DatabaseSupportBase, IDatabaseSupport
    {
        public virtual bool CanImportDependencies => true;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => true;
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        /// <summary>
        /// Unlike SAP ASE, row counts and statistics are imported for this source.
        /// </summary>
        public virtual bool CanImportRowCountAndStatistics => true;
        public virtual bool CanImportReportsUsage => false;
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => false;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => false;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        /// <summary>
        /// DDL scripts can be generated for this source, which the other two do not allow.
        /// </summary>
        public virtual bool CanGenerateDDLScript => true;
        public virtual bool IsImportingTriggers => false;
        public virtual bool IsImportingRelations => true;
        public virtual bool IsImportingUniqueConstraints => true;
        public virtual bool IsImportingLinkedSources => false;
        public virtual bool IsAssigningLinkedSourcesToObjects => false;
        public override bool CanCreateImportCommand => true;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public virtual string EmptyScriptMessage => string.Empty;
        /// <summary>
        /// The placeholder shows the host in account.region form, hinting at what the host field
        /// expects.
        /// </summary>
        public virtual string HostPlaceholder => "xy12345.eu-central-1.snowflakecomputing.com";
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Snowflake;
        public virtual Image TypeImage => Brivitro.Resources.Resources.snowflake;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.snowflake_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        /// <summary>
        /// Tells the shared parsing code to read SQL text with the Snowflake dialect.
        /// </summary>
        public override SqlLanguage? SqlDialect => SqlLanguage.Snowflake;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Snowflake;

        /// <summary>
        /// Returns this class's own DatabaseType regardless of input, so no version is rejected.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }

        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // Sets the worker's result without exporting anything; a null worker is skipped.
            exportWorker?.SetResult();
        }

        public virtual List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }

        public virtual IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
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
            // Passes any query failure straight to the caller, because ReadScalar does not catch
            // it.
            return ReadScalar("SELECT CURRENT_VERSION()", connection);
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // The timestamp is formatted to text on the server, so the parse below does not depend
            // on how the driver maps timestamp types.
            string value = ReadScalar("SELECT TO_CHAR(CURRENT_TIMESTAMP(), 'YYYY-MM-DD HH24:MI:SS')", connection);
            // The format strings match: server YYYY-MM-DD HH24:MI:SS against yyyy-MM-dd HH:mm:ss.
            // The invariant culture keeps the local culture out of the parse, and the resulting
            // DateTime has no Kind set. A NULL or empty result gives null.
            return value == null ? null : DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            // Queries directly instead of calling GetDbmsVersion, so overriding that method does
            // not change this result. A null or empty string gives null.
            string versionString = ReadScalar("SELECT CURRENT_VERSION()", connection);
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Snowflake;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new SnowflakeConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // Synchronisation for this source is handled by SynchronizeSnowflake.
            return new SynchronizeSnowflake(synchronizeParameters);
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            // Accepts the elements unchanged and reports success.
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            // Every database passes, and message is left untouched.
            return true;
        }

        /// <summary>
        /// Lists the databases the user can see (SHOW DATABASES). Returns null on failure, after
        /// hiding the wait form and showing the error.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                List<string> databases = new List<string>();
                // Opens its own connection from the connection string, and it is disposed after
                // the names are read.
                using (SnowflakeDbConnection connection = new SnowflakeDbConnection { ConnectionString = connectionString })
                {
                    connection.Open();
                    // SHOW DATABASES returns a result set whose columns are looked up by name
                    // rather than by position.
                    using (DbCommand command = CommandsWithTimeout.Snowflake("SHOW DATABASES", connection))
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // The ordinal is looked up once before the loop; if there is no "name"
                        // column, the exception lands in the catch below.
                        int nameOrdinal = reader.GetOrdinal("name");
                        while (reader.Read())
                        {
                            // NULL names are skipped, so the list holds only real strings.
                            if (!reader.IsDBNull(nameOrdinal))
                                databases.Add(reader.GetString(nameOrdinal));
                        }
                    }
                }
                return databases;
            }
            catch (Exception ex)
            {
                // The wait form is closed only while it is visible; with a null handler no message
                // is shown.
                if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                exceptionHandler?.ShowMessageBox(ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Null marks a failure. An empty list means the query succeeded with no databases.
            return null;
        }

        /// <summary>
        /// Reads one text value with the given query; null when no row or a NULL comes back.
        /// </summary>
        protected static string ReadScalar(string query, object connection)
        {
            // Runs on the caller's connection as passed, and does not open or close it.
            using (DbCommand command = CommandsWithTimeout.Snowflake(query, connection))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar gives null when no row comes back and DBNull for a SQL NULL; both
                // become null, and anything else is returned as its ToString text.
                return value == null || value is DBNull ? null : value.ToString();
            }
        }

        public virtual void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Shows only the exception message; name and warehouse are not used.
            GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }
    }
}
