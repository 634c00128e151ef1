/*
 * Describes an Oracle source to the app and reads its server details over an ADO.NET connection.
 * GetDbmsVersion, GetServerTime and GetVersion each send one query through ReadScalar, which
 * returns text or null, and two of them parse that text into a DateTime or a
 * DatabaseVersionUpdate. GetDatabases opens its own managed-driver connection from a connection
 * string, pointed at an unpacked wallet when asked, and lists the users the database does not
 * maintain itself. Comment export is handed to OracleCommentsExporter. Error messages for both the
 * listing and ProcessException go through OracleExceptionHandler.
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
using Brivitro.App.Tools.ExtendedPropertiesExport.Exporters;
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
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers.Oracle;
using OracleClientConnection = Oracle.ManagedDataAccess.Client.OracleConnection;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// What the Oracle-based sources share: schemas (users) listed as databases, wallet connections,
    /// and the version and server time read from the data dictionary.
    /// </summary>
    internal class OracleSupport : DatabaseSupportBase, IDatabaseSupport
    {
        /// <summary>
        /// Most import flags are on: dependencies, statistics, triggers, relations, unique
        /// constraints, linked sources and DDL scripts, along with schema filtering.
        /// </summary>
        public virtual bool CanImportDependencies => true;
        public virtual bool CanExportExtendedPropertiesOrComments => true;
        public virtual bool CanFilterBySchema => true;
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        public virtual bool CanImportRowCountAndStatistics => true;
        public virtual bool CanImportReportsUsage => false;
        /// <summary>
        /// Extended properties stay off; export goes to Oracle comments instead, as
        /// TypeOfExportToDatabase states.
        /// </summary>
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => false;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => false;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual bool CanGenerateDDLScript => true;
        public virtual bool IsImportingTriggers => true;
        public virtual bool IsImportingRelations => true;
        public virtual bool IsImportingUniqueConstraints => true;
        public virtual bool IsImportingLinkedSources => true;
        public virtual bool IsAssigningLinkedSourcesToObjects => true;
        public override bool CanCreateImportCommand => true;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export comments to database";
        public virtual string EmptyScriptMessage => string.Empty;
        public virtual string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Oracle;
        public virtual Image TypeImage => Brivitro.Resources.Resources.oracle;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.oracle_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.OracleComments;
        /// <summary>
        /// Declares PL/SQL as the SQL dialect of this source.
        /// </summary>
        public override SqlLanguage? SqlDialect => SqlLanguage.PlSql;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Oracle;

        /// <summary>
        /// Returns Oracle for any connection and version; no server call is made.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType;
        }

        /// <summary>
        /// Writes the documentation's table, view and column descriptions to the database as
        /// comments.
        /// </summary>
        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // A new exporter with its own exception handler is built on each call; the custom
            // field and object type controls are not passed on.
            new OracleCommentsExporter(exportWorker, connectionString, currentDatabaseId, new OracleCommentsExceptionHandler()).ExportDescription(true, owner);
        }

        /// <summary>
        /// Extended properties are not read; an empty list comes back.
        /// </summary>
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
            // ROWNUM = 1 keeps only the first banner row, the full product text, as opposed to the
            // bare number that GetVersion reads.
            return ReadScalar("SELECT BANNER FROM V$VERSION WHERE ROWNUM = 1", connection);
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // The server formats SYSDATE itself, so the text depends neither on the client's
            // culture nor on the driver's date mapping.
            string value = ReadScalar("SELECT TO_CHAR(SYSDATE, 'YYYY-MM-DD HH24:MI:SS') FROM DUAL", connection);
            // The .NET pattern mirrors the Oracle one (HH24 to HH, MI to mm). The result has
            // DateTimeKind Unspecified and holds the server's local clock, and text in any other
            // shape throws FormatException.
            return value == null ? null : DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            // Takes the VERSION column of the first component whose PRODUCT starts with Oracle; if
            // no such row exists, the result is null.
            string versionString = ReadScalar("SELECT VERSION FROM PRODUCT_COMPONENT_VERSION WHERE PRODUCT LIKE 'Oracle%' AND ROWNUM = 1", connection);
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Oracle;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new OracleConnection();
        }

        /// <summary>
        /// Synchronization uses the SynchronizeOracle query model.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new Data.Oracle.SynchronizeOracle(synchronizeParameters);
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

        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            return true;
        }

        /// <summary>
        /// Lists the schemas (users) of the server for a direct connection.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            // Treats the connection as direct; name and warehouse are not used.
            return GetDatabases(connectionString, splashScreenManager, ConnectionTypeEnum.ConnectionType.Direct, exceptionHandler);
        }

        /// <summary>
        /// Lists the schemas (users) of the server, leaving out the Oracle-supplied accounts. Wallet
        /// connections point TnsAdmin at the unpacked wallet. Returns null on failure, after
        /// hiding the wait form and showing the error.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, ConnectionTypeEnum.ConnectionType connectionType, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                List<string> result = new List<string>();
                // The connection is created outside the using block so that TnsAdmin can be set
                // before it is opened.
                OracleClientConnection connection = new OracleClientConnection(connectionString);
                // For wallet connections TnsAdmin points the driver at the folder from
                // OracleWalletHelper, where the wallet files must already be unpacked.
                if (connectionType == ConnectionTypeEnum.ConnectionType.WalletFiles)
                    connection.TnsAdmin = OracleWalletHelper.UnpackedWalletPath;
                using (connection)
                {
                    connection.Open();
                    // ORACLE_MAINTAINED = 'N' drops the accounts the database itself supplies, and
                    // the server sorts the names.
                    using (DbCommand command = CommandsWithTimeout.Oracle("SELECT USERNAME FROM SYS.ALL_USERS WHERE ORACLE_MAINTAINED = 'N' ORDER BY USERNAME", connection))
                    using (DbDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            // NULL names are skipped rather than added as text.
                            if (!(reader[0] is DBNull))
                                result.Add(reader[0].ToString());
                        }
                }
                // A server with no matching users returns an empty list.
                return result;
            }
            catch (Exception ex)
            {
                // Closes the wait form only when one is shown, before the message box appears.
                if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                // The message comes from OracleExceptionHandler rather than from ex.Message.
                exceptionHandler?.ShowMessageBox(OracleExceptionHandler.GetExceptionMessage(ex), "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // Null is reached only after an exception, so callers can tell a failure from an empty
            // list.
            return null;
        }

        public virtual void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // name and warehouse are not used; the message again goes through
            // OracleExceptionHandler.
            GeneralMessageBoxesHandling.Show(OracleExceptionHandler.GetExceptionMessage(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }

        /// <summary>
        /// Reads one text value with the given query; null when no row or a NULL comes back.
        /// </summary>
        protected static string ReadScalar(string query, object connection)
        {
            // Disposes the command after one read; disposing a command leaves the caller's
            // connection open.
            using (DbCommand command = CommandsWithTimeout.Oracle(query, connection))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar gives null when no row comes back and DBNull for a NULL value;
                // both map to null, and anything else goes through ToString.
                return value == null || value is DBNull ? null : value.ToString();
            }
        }
    }
}
