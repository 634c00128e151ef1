/*
 * Supports MySQL databases through MySqlConnector. It lists the non-system schemas as databases,
 * reads the server time and version string through CommandsWithTimeout.MySQL, parses the version
 * into numeric parts, and hands synchronization to SynchronizeMySQLCore. Connection failures while
 * listing are caught, shown through the given exception handler and turned into a null result.
 * ProcessException shows errors in a message box, translating MySqlException through
 * MySqlExceptionHandler. Extended-property export, validation and export type throw
 * NotSupportedException, which matches their false flags. The type, images, version check,
 * database listing, version parsing, command type and XML connection model are virtual, so a
 * derived MySQL-compatible support can change them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.MySQLCore;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Helpers.MySql;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using System.Drawing;
using Brivitro.App.Classes;
using DevExpress.XtraEditors;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using MySqlConnector;
using System.Data.Common;
using System.Globalization;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Import.Models;
using Brivitro.Resources;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class MySQLCoreSupport : DatabaseSupportBase, IDatabaseSupport {
        #region  DatabaseSupportBase
        public bool CanImportDependencies => false;
        public bool CanCreateImportCommand => true;
        public bool CanExportExtendedPropertiesOrComments => false;
        public bool CanFilterBySchema => false;
        public bool CanShowObjectCounter => true;
        public bool CanGetDatabases => true;
        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;
        public string ChooseObjectPageDescriptionText { get { return "Choose which objects' comments to export to the database."; } }
        public string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public string EmptyScriptMessage => string.Empty;
        public bool HasExtendedPropertiesExport => false;
        public bool HasSslSettings => true;
        /// <summary>
        /// Uses the standard host/IP placeholder constant inherited from DatabaseSupportBase.
        /// </summary>
        public string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public bool IsSchemaType => false;
        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.MySQL;
        public bool ShouldForceFullReimport => true;
        public bool SupportsReadingExternalDependencies => false;
        public bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual Image TypeImage => Resources.Resources.mysql;
        public virtual Image TypeUserImage => Resources.Resources.mysql_user_16;
        /// <summary>
        /// Throws on read, consistent with CanGenerateDDLScript and the export flags being false.
        /// </summary>
        public LoadObjectTypeEnum TypeOfExportToDatabase => throw new NotSupportedException();
        public bool CanGenerateDDLScript => false;
        public bool IsImportingTriggers => true;
        public bool IsImportingRelations => false;
        public bool IsImportingUniqueConstraints => true;
        public bool IsImportingLinkedSources => false;
        public bool IsAssigningLinkedSourcesToObjects => false;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MySql;

        /// <summary>
        /// Reports MySql without reading the connection; virtual so a derived type can report its
        /// own type.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            return SharedDatabaseTypeEnum.DatabaseType.MySql;
        }

        public void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the schema names sorted by name, an empty list when only system schemas exist,
        /// or null on any failure. Before returning null it hides the wait form and shows a message
        /// through exceptionHandler, when one is given. Name and warehouse are not used.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler) {
            try {
                List<string> databases = new List<string>();
                // The SSL settings in the connection string are checked before connecting. A
                // non-null result describes a configuration problem, so the method reports it and
                // returns null without opening a connection.
                var sslMessage = MySqlSSLHelper.CheckSslConfiguration(connectionString);
                if (sslMessage != null) {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                    exceptionHandler?.ShowMessageBox(sslMessage.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
                    return null;
                }
                using (MySqlConnection conn = new MySqlConnection(connectionString)) {
                    conn.Open();

                    // Each MySQL schema counts as a database here. The three system schemas are
                    // filtered out, and ORDER BY gives callers an alphabetical list.
                    using (MySqlCommand cmd = CommandsWithTimeout.MySQL(@"SELECT SCHEMA_NAME as name
                        FROM INFORMATION_SCHEMA.SCHEMATA
                        WHERE SCHEMA_NAME NOT IN 
                            ('information_schema', 'mysql', 'performance_schema') -- to hide system databases
                        ORDER BY SCHEMA_NAME", conn)) {
                        // A null command or reader is tolerated: the loop condition fails and the
                        // empty list is returned.
                        using (MySqlDataReader sqlReader = cmd?.ExecuteReader()) {
                            while (sqlReader != null && sqlReader.Read()) {
                                // SQL NULL values come back as DBNull, so such rows are skipped
                                // rather than added as empty names.
                                if (sqlReader[0] != null && !(sqlReader[0] is DBNull))
                                    databases.Add(sqlReader[0]?.ToString());
                            }
                        }
                    }
                }
                return databases;
            } catch (MySqlException ex) {
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                exceptionHandler?.ShowMessageBox(MySqlExceptionHandler.GetExceptionMessage(ex), "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            } catch (Exception ex) {
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                exceptionHandler?.ShowMessageBox("Unable to connect to server."
                    + Environment.NewLine + Environment.NewLine + ex.Message, "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Reached only after one of the catch blocks, so failures end in null rather than an
            // exception.
            return null;
        }

        /// <summary>
        /// Returns the constant "1" without querying the server.
        /// </summary>
        public string GetDbmsVersion(object connection) {
            return "1";
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null) {
            throw new NotSupportedException();
        }

        public IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl) {
            throw new NotSupportedException();
        }

        public string GetFriendlyDisplayNameForImport(bool isLite) {
            return FriendlyDisplayName;
        }

        /// <summary>
        /// Asks the server to format NOW() as text and parses it with the exact matching pattern
        /// under the invariant culture, so the result has whole-second precision. Returns null when
        /// the query yields no row.
        /// </summary>
        public DateTime? GetServerTime(object connection) {
            using (MySqlCommand cmd = CommandsWithTimeout.MySQL("select date_format(now(), '%Y-%m-%d %H:%i:%s') as date", connection))
            using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                if (sqlReader.Read()) {
                    return (DateTime.ParseExact(sqlReader["date"] as string, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                }
            return null;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            // Synchronization for MySQL is handled by SynchronizeMySQLCore, which receives the
            // parameters unchanged.
            return new SynchronizeMySQLCore(synchronizeParameters);
        }

        public virtual DatabaseType GetTypeForCommands() {
            return Brivitro.Data.Commands.Enums.DatabaseType.MySQLCore;
        }

        /// <summary>
        /// Parses the first run of three dot-separated numbers in the server version text. For
        /// example, "10.2.3-suffix" gives Version 10, Update 2, Build 3. A text with only two
        /// parts, such as "10.2", an empty string, or a part too large for int returns null.
        /// </summary>
        public virtual DatabaseVersionUpdate GetVersion(object connection) {
            var versionString = GetVersionString(connection);
            Regex regex = new Regex(@"([0-9]+\.[0-9]+\.[0-9]+)", RegexOptions.IgnoreCase);
            Match match = regex.Match(versionString);
            if (match.Success) {
                var values = match.Value.Split('.');

                // TryParse guards each part, so a digit run that overflows int yields null instead
                // of an exception.
                if (int.TryParse(values[0], out int version) && int.TryParse(values[1], out int update) && int.TryParse(values[2], out int build)) {
                    return new DatabaseVersionUpdate() {
                        Version = version,
                        Update = update,
                        Build = build,
                    };
                }
            }
            return null;
        }

        public virtual ConnectionBase GetXmlConnectionModel() {
            return new MySQLCoreConnection();
        }

        /// <summary>
        /// Leaves elements unchanged and reports success, so no element preparation happens for
        /// MySQL.
        /// </summary>
        public bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler) {
            // Do nothing.
            return true;
        }

        /// <summary>
        /// MySqlException gets the translated text from MySqlExceptionHandler, and any other
        /// exception shows its own message. Both appear in an error box parented to owner.
        /// </summary>
        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null) {
            if (ex is MySqlException sqlEx)
                GeneralMessageBoxesHandling.Show(MySqlExceptionHandler.GetExceptionMessage(sqlEx), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
            else
                GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }

        /// <summary>
        /// Public and static so the version text can be read without an instance. It returns the
        /// first column of the single row from version(), or an empty string when no row comes
        /// back, which GetVersion then maps to null.
        /// </summary>
        public static string GetVersionString(object connection) {
            using (MySqlCommand cmd = CommandsWithTimeout.MySQL("select version();", connection))
            using (MySqlDataReader sqlReader = cmd.ExecuteReader())
                if (sqlReader.Read()) {
                    return sqlReader[0] as string;
                }
            return String.Empty;
        }

        /// <summary>
        /// Returns false without using the connection, as does ShouldSynchronizeParameters below.
        /// </summary>
        public bool ShouldSynchronizeComputedFormula(object connection) {
            return false;
        }

        public bool ShouldSynchronizeParameters(object connection) {
            return false;
        }

        public bool ValidateDatabase(string connectionString, string name, ref string message) {
            throw new NotSupportedException();
        }
        #endregion
    }
}
