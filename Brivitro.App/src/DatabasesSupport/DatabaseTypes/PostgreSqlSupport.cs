/*
 * Describes a PostgreSQL source to the app and reads server details over Npgsql. GetDbmsVersion,
 * GetServerTime and GetVersion each run one statement through ReadScalar, which gives text or
 * null, and the last two turn that text into a DateTime or a DatabaseVersionUpdate. GetDatabases
 * opens its own connection from the connection string and lists the databases that accept
 * connections. When the string names no database, it falls back to the postgres database. Comment
 * export and extended properties do nothing except finish the worker or return empty results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.PostgreSql;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Helpers.PostgreSql;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Npgsql;
using Parsers.Domain;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for a PostgreSQL database: reached over Npgsql, read per schema by the PostgreSQL
    /// reader; the version and server time come from SQL queries on the open connection.
    /// </summary>
    internal class PostgreSqlSupport : DatabaseSupportBase, IDatabaseSupport
    {
        /// <summary>
        /// Dependencies, schema filtering, statistics, relations and unique constraints are on;
        /// triggers, linked sources and DDL scripts are off.
        /// </summary>
        public virtual bool CanImportDependencies => true;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => true;
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        public override bool CanCreateImportCommand => true;
        public virtual bool CanImportRowCountAndStatistics => true;
        public virtual bool CanImportReportsUsage => false;
        /// <summary>
        /// The object counter and the SSL settings are offered for this source.
        /// </summary>
        public virtual bool CanShowObjectCounter => true;
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => true;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => false;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual bool CanGenerateDDLScript => false;
        public virtual bool IsImportingTriggers => false;
        public virtual bool IsImportingRelations => true;
        public virtual bool IsImportingUniqueConstraints => true;
        public virtual bool IsImportingLinkedSources => false;
        public virtual bool IsAssigningLinkedSourcesToObjects => false;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public virtual string EmptyScriptMessage => string.Empty;
        public virtual string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.PostgreSQL;
        public virtual Image TypeImage => Brivitro.Resources.Resources.postgresql;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.postgresql_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        /// <summary>
        /// Declares PostgreSQL as the SQL dialect of this source.
        /// </summary>
        public override SqlLanguage? SqlDialect => SqlLanguage.PostgreSql;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.PostgreSql;

        /// <summary>
        /// Returns PostgreSql for any connection and version without a server call.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }

        /// <summary>
        /// Writes nothing; it only calls SetResult on the worker, skipping a null worker.
        /// </summary>
        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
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
            // version() returns the full descriptive text, with compiler and platform, unlike the
            // bare version that GetVersion reads.
            return ReadScalar("select version()", connection);
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // to_char formats now() on the server, so the text does not depend on the client's
            // culture; HH24 matches the 24-hour HH in the .NET pattern.
            string value = ReadScalar("select to_char(now(), 'YYYY-MM-DD HH24:MI:SS')", connection);
            // The result has DateTimeKind Unspecified and holds the server clock in the session
            // time zone; text in any other shape throws FormatException.
            return value == null ? null : DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            // show server_version returns only the version text, not the descriptive banner; null
            // or empty text gives null.
            string versionString = ReadScalar("show server_version", connection);
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.PostgreSQL;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new PostgreSqlConnection();
        }

        /// <summary>
        /// Synchronization uses the SynchronizePostgreSql query model.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizePostgreSql(synchronizeParameters);
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// Returns true, so parameters are synchronized for this source.
        /// </summary>
        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        /// <summary>
        /// Accepts any database without checking and leaves message unchanged.
        /// </summary>
        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }

        /// <summary>
        /// Lists the databases of the server that take connections, leaving out the templates; a
        /// connection string without a database reads them from the postgres database. Returns null
        /// on failure, after hiding the wait form and showing the error.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                // A malformed connection string throws here, inside the try, and is reported with
                // its raw message below.
                var builder = new NpgsqlConnectionStringBuilder(connectionString);
                // ??= fills the database only when none was given: a string with just Host and
                // Username gets Database set to postgres, while a named database is kept and
                // queried instead.
                builder.Database ??= "postgres";
                List<string> databases = new List<string>();
                using (var connection = new NpgsqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    // The filter drops template databases and those with connections disabled; the
                    // server sorts by name.
                    using (var command = CommandsWithTimeout.PostgreSql("select datname from pg_database where not datistemplate and datallowconn order by datname", connection))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // datname is never NULL in pg_database, so GetString needs no null
                            // check.
                            databases.Add(reader.GetString(0));
                        }
                    }
                }
                // A server where every database is filtered out returns an empty list.
                return databases;
            }
            catch (Exception ex)
            {
                // Closes the wait form only when one is shown, before the message box appears.
                if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                // Npgsql errors get a message that PostgreSqlExceptionHandler builds from the
                // exception and name; other exceptions show their raw message.
                exceptionHandler?.ShowMessageBox(ex is NpgsqlException npgsqlException ? PostgreSqlExceptionHandler.GetExceptionMessage(npgsqlException, name, true) : ex.Message,
                    "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Null is reached only after an exception, so callers can tell a failure from an empty
            // list.
            return null;
        }

        /// <summary>
        /// Reads one text value with the given query; null when no row or a NULL comes back.
        /// </summary>
        protected static string ReadScalar(string query, object connection)
        {
            // Disposes the command after one read; the connection passed in stays open for further
            // calls.
            using (var command = CommandsWithTimeout.PostgreSql(query, connection))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar gives null for no row and DBNull for a NULL value; both map to
                // null, and anything else goes through ToString.
                return value == null || value is DBNull ? null : value.ToString();
            }
        }
    }
}
