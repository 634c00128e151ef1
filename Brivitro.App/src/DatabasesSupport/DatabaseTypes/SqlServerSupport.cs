/*
 * Answers, for a SQL Server connection, the fixed capability questions the program asks of a
 * database type, and runs the few live queries it needs. Version, product text and server time
 * each go through ReadScalar on a connection the caller already holds. GetDatabases instead opens
 * and disposes its own connection from a connection string. GetForkType reads the same version
 * text as GetDbmsVersion and sorts it into one of three SQL Server variants. SqlExceptions are
 * turned into text by SqlServerExceptionHandler and shown in message boxes, while the
 * comment-export members only complete the worker or return empty results.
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
using Microsoft.Data.SqlClient;
using Brivitro.App.Data.SqlServer;
using Brivitro.Import.Helpers.SqlServer;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for SQL Server. Databases are listed from sys.databases; the version, product text and
    /// server time come from queries on an open connection.
    /// </summary>
    internal class SqlServerSupport : DatabaseSupportBase, IDatabaseSupport
    {
        /// <summary>
        /// Capability answers are constants, not read from the server; each is virtual so a
        /// subclass can change a single answer without restating the others.
        /// </summary>
        public virtual bool CanImportDependencies => true;
        public virtual bool CanExportExtendedPropertiesOrComments => false;
        public virtual bool CanFilterBySchema => true;
        public virtual bool CanGetDatabases => true;
        public virtual bool CanImportToCustomFields => false;
        public virtual bool CanImportRowCountAndStatistics => true;
        public virtual bool CanImportReportsUsage => false;
        public virtual bool HasExtendedPropertiesExport => false;
        public virtual bool HasSslSettings => true;
        public virtual bool IsSchemaType => false;
        public virtual bool ShouldForceFullReimport => false;
        public virtual bool SupportsReadingExternalDependencies => true;
        public virtual bool SupportsReadingDefinitionsFromSeparateQueries => false;
        public virtual bool CanGenerateDDLScript => true;
        public virtual bool IsImportingTriggers => true;
        public virtual bool IsImportingRelations => true;
        public virtual bool IsImportingUniqueConstraints => true;
        public virtual bool IsImportingLinkedSources => true;
        public virtual bool IsAssigningLinkedSourcesToObjects => true;
        public override bool CanCreateImportCommand => true;
        public virtual string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";
        public virtual string ExportToDatabaseButtonDescription => "Export descriptions/custom fields to database (extended properties)";
        public virtual string EmptyScriptMessage => string.Empty;
        public virtual string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public virtual PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.SqlServer;
        public virtual Image TypeImage => Brivitro.Resources.Resources.sqlserver;
        public virtual Image TypeUserImage => Brivitro.Resources.Resources.sqlserver_user_16;
        public virtual LoadObjectTypeEnum TypeOfExportToDatabase => LoadObjectTypeEnum.ExtendedPropertiesObjects;
        /// <summary>
        /// SQL text for this source is handled in the T-SQL dialect.
        /// </summary>
        public override SqlLanguage? SqlDialect => SqlLanguage.TSql;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.SqlServer;

        public virtual SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            // Neither the connection nor the version is inspected: SQL Server is reported for
            // every version, so this never returns null here.
            return DatabaseType;
        }

        public virtual void ExportExtendedPropertiesOrComments(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl, Form owner = null)
        {
            // Nothing is exported; the worker is only marked finished, and a null worker is
            // allowed.
            exportWorker?.SetResult();
        }

        public virtual List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            // A fresh empty list is made on every call, so a caller may add to it.
            return new List<string>();
        }

        public virtual IEnumerable<string> GetExtendedPropertiesOrCommentsScriptLines(BackgroundProcessingWorker exportWorker, string connectionString, int currentDatabaseId, ChooseCustomFieldsUserControl chooseCustomFieldsUserControl, ChooseObjectTypesUserControl chooseObjectTypesUserControl)
        {
            // No script lines are produced; Array.Empty hands back one shared empty array instead
            // of allocating.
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
            // The whole @@VERSION text is returned as the server gives it, or null when ReadScalar
            // gets no value.
            return ReadScalar("SELECT @@VERSION", connection);
        }

        public virtual DateTime? GetServerTime(object connection)
        {
            // Style 120 of CONVERT gives year-month-day and 24-hour time with seconds in exactly
            // 19 characters, the same shape as the ParseExact pattern below; GETDATE reads the
            // server's local clock, not UTC.
            string value = ReadScalar("SELECT CONVERT(varchar(19), GETDATE(), 120)", connection);
            // A null value stays null; text of any other shape would make ParseExact throw a
            // FormatException to the caller, and the parsed value has DateTimeKind.Unspecified.
            return value == null ? null : DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public virtual DatabaseVersionUpdate GetVersion(object connection)
        {
            // SERVERPROPERTY returns a sql_variant, so it is cast to nvarchar to come back as
            // text; a null or empty result gives null rather than a DatabaseVersionUpdate.
            string versionString = ReadScalar("SELECT CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128))", connection);
            return string.IsNullOrEmpty(versionString) ? null : new DatabaseVersionUpdate(versionString);
        }

        public virtual Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.SqlServer;
        }

        public virtual ConnectionBase GetXmlConnectionModel()
        {
            return new SqlServerConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeSqlServer(synchronizeParameters);
        }

        public virtual bool PrepareElements(DatabaseRow databaseRow, ref IEnumerable<string> elements, ButtonEdit elementsButtonEdit, LabelControl elementsCountLabelControl, IExceptionHandler exceptionHandler)
        {
            // The elements are left as given and the step always succeeds.
            return true;
        }

        public virtual bool ShouldSynchronizeComputedFormula(object connection)
        {
            // Computed formulas are never synchronized, while parameters always are; neither
            // answer looks at the connection.
            return false;
        }

        public virtual bool ShouldSynchronizeParameters(object connection)
        {
            return true;
        }

        public virtual bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            // No check is made: every database passes and message is left unchanged.
            return true;
        }

        /// <summary>
        /// Lists the user databases of the server. Returns null on failure, after hiding the wait
        /// form and showing the error.
        /// </summary>
        public virtual List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                List<string> databases = new List<string>();
                // The connection is built from the string and disposed at the end of the block,
                // apart from any connection the caller holds.
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // A row is kept when its id is above 4 or its name is not one of the four
                    // listed, so only a row with an id of 4 or less and one of those names is left
                    // out; results come sorted by name.
                    using (SqlCommand command = CommandsWithTimeout.SqlServer("SELECT name FROM sys.databases WHERE database_id > 4 OR name NOT IN ('master', 'tempdb', 'model', 'msdb') ORDER BY name", connection))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL name is skipped rather than added as text.
                            if (!(reader[0] is DBNull))
                                databases.Add(reader[0].ToString());
                        }
                    }
                }
                return databases;
            }
            catch (Exception ex)
            {
                // The wait form is closed first, and only when one exists and is showing, so it
                // does not sit over the message box that follows.
                if (splashScreenManager != null && splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();
                // With no handler nothing is shown, but null is still returned below.
                exceptionHandler?.ShowMessageBox(ex is SqlException sqlException ? SqlServerExceptionHandler.GetExceptionMessage(sqlException) : ex.Message,
                    "Error", Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            return null;
        }

        public virtual void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // The message depends only on the exception: SqlServerExceptionHandler text for a
            // SqlException, Message for anything else.
            string message = ex is SqlException sqlException ? SqlServerExceptionHandler.GetExceptionMessage(sqlException) : ex.Message;
            GeneralMessageBoxesHandling.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, owner);
        }

        /// <summary>
        /// Reads one text value with the given query; null when no row or a NULL comes back.
        /// </summary>
        protected static string ReadScalar(string query, object connection)
        {
            // The command is disposed after use, but the connection is neither opened nor closed
            // here, so it must already be usable by the command and stays open for the caller.
            using (SqlCommand command = CommandsWithTimeout.SqlServer(query, connection))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar reads the first column of the first row: no row gives null and a
                // NULL gives DBNull, both returned as null; anything else is converted with
                // ToString.
                return value == null || value is DBNull ? null : value.ToString();
            }
        }

        /// <summary>
        /// Tells the SQL Server variant from the @@VERSION text: Azure Synapse, SQL Server or Azure
        /// SQL Database; null when the text names none of them. When showMessage is set a failure
        /// is shown and null returned; otherwise the exception goes to the caller.
        /// </summary>
        public virtual SharedDatabaseTypeEnum.DatabaseType? GetForkType(object connection, bool showMessage)
        {
            string versionString;
            try
            {
                versionString = ReadScalar("SELECT @@VERSION", connection);
            }
            catch (Exception ex) when (showMessage)
            {
                // The when filter means this catch applies only when showMessage is set; otherwise
                // the exception is not caught and reaches the caller. The message is shown with no
                // owner form.
                ProcessException(ex, null, null);
                return null;
            }
            // Without version text the variant cannot be told apart.
            if (versionString == null)
                return null;
            // Checks run in this order and the first match wins, so text containing both "Azure
            // SQL Data Warehouse" and "Microsoft SQL Server" gives Azure Synapse; Contains
            // compares ordinally, so case must match exactly.
            if (versionString.Contains("Azure SQL Data Warehouse"))
                return SharedDatabaseTypeEnum.DatabaseType.AzureSynapseAnalytics;
            if (versionString.Contains("Microsoft SQL Server"))
                return SharedDatabaseTypeEnum.DatabaseType.SqlServer;
            // The pattern ends in a space, which the text must also contain for a match.
            if (versionString.Contains("Microsoft SQL Azure "))
                return SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabase;
            return null;
        }

        /// <summary>
        /// An import is server-level when the row names no database.
        /// </summary>
        public virtual bool IsServerLevelImport(DatabaseRow row)
        {
            // A null row counts as server-level, as does an empty name.
            return string.IsNullOrEmpty(row?.Name);
        }
    }
}
