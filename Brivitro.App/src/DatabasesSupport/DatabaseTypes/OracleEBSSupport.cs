/*
 * Specializes the Oracle support for Oracle E-Business Suite. Connection handling and most
 * behavior come from OracleSupport, while this class overrides the panel, images and type
 * identifiers and turns off row-count/statistics import and schema filtering. Version checks reuse
 * the Oracle connector's supported range: versions below it are refused, and versions at or past
 * its upper bound continue only after the user confirms. Databases for this type are EBS
 * application short names read from the FND catalog over a directly opened Oracle connection, and
 * the type reports no extended properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.OracleEBS;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Oracle.ManagedDataAccess.Client;
using OracleExceptionHandler = Brivitro.Import.Helpers.Oracle.OracleExceptionHandler;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class OracleEBSSupport : OracleSupport, IDatabaseSupport
    {
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.OracleEBS;
        public override bool CanImportRowCountAndStatistics => false;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.OracleEBS;
        public override string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;
        public override Image TypeImage => Resources.Resources.oracleebs_16;
        public override Image TypeUserImage => Resources.Resources.oracleebs_user_16;
        public override bool CanFilterBySchema => false;

        /// <summary>
        /// Returns null to reject the connection and OracleEBS to accept it; versions are compared
        /// with the DatabaseVersionUpdate comparison operators against the OracleConnector entry,
        /// not a separate EBS range.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            // Below the first supported version the user sees an error box with only OK, and the
            // connection is always refused.
            if (version < ConnectorsVersion.ConnectorsVersionInfo[SharedDatabaseTypeEnum.DatabaseType.OracleConnector].FirstSupportedVersion)
            {
                GeneralMessageBoxesHandling.Show(GetNotSupportedText(false),
                    "Unsupported version",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    owner: owner);
                return null;
            }

            // At or above the first unsupported version the user gets a Yes/No warning. Only an
            // explicit Yes continues; No or a null dialog result returns null.
            if (version >= ConnectorsVersion.ConnectorsVersionInfo[SharedDatabaseTypeEnum.DatabaseType.OracleConnector].FirstNotSupportedVersion)
            {
                var result = GeneralMessageBoxesHandling.Show(GetNotSupportedText(true),
                    "Unsupported version",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    owner: owner);
                if (result == null || result.DialogResult != DialogResult.Yes)
                    return null;
            }
            return SharedDatabaseTypeEnum.DatabaseType.OracleEBS;
        }
        /// <summary>
        /// Returns the application short names, or null when any step fails, so a failure can be
        /// told apart from an empty list.
        /// </summary>
        public override List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, ConnectionTypeEnum.ConnectionType connectionType, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                List<string> result = new List<string>();
                // The left joins keep every application, and the WHERE clause keeps only those
                // that own at least one table or at least one view. DISTINCT removes repeats
                // caused by the joins, and the names come back sorted.
                string commandText = @"SELECT DISTINCT
                                    APP.APPLICATION_SHORT_NAME
                                FROM
                                    FND_APPLICATION APP
                                    LEFT JOIN FND_TABLES TAB
                                        ON APP.APPLICATION_ID = TAB.APPLICATION_ID
                                    LEFT JOIN FND_VIEWS VWS
                                        ON VWS.APPLICATION_ID = APP.APPLICATION_ID
                                WHERE
                                    TAB.APPLICATION_ID IS NOT NULL
                                    OR
                                    VWS.APPLICATION_ID IS NOT NULL
                                ORDER BY APP.APPLICATION_SHORT_NAME";
                DbConnection connection;
                // For wallet-file connections, TnsAdmin points the Oracle client at the unpacked
                // wallet folder so that it reads the network configuration from there.
                if (connectionType == ConnectionTypeEnum.ConnectionType.WalletFiles)
                {
                    connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connectionString) { TnsAdmin = OracleWalletHelper.UnpackedWalletPath };
                }
                else
                {
                    connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connectionString);
                }

                // The using block disposes the connection even if opening it or reading from it
                // throws.
                using (connection)
                {
                    connection.Open();
                    // A null command or reader is tolerated and simply yields an empty list
                    // instead of an exception.
                    using (DbCommand command = CommandsWithTimeout.Oracle(commandText, connection))
                    using (DbDataReader reader = command?.ExecuteReader())
                        while (reader != null && reader.Read())
                        {
                            // NULL values in the first column are skipped rather than added as
                            // empty strings.
                            if (reader[0] != null && !(reader[0] is DBNull))
                                result.Add(reader[0]?.ToString());
                        }
                }
                return result;
            }
            catch (Exception ex)
            {
                // The wait form is hidden before the error is reported. With no exceptionHandler
                // the failure is silent and only the null return shows it.
                if (splashScreenManager != null)
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                if (exceptionHandler != null)
                    exceptionHandler.ShowMessageBox(OracleExceptionHandler.GetExceptionMessage(ex), "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            return null;
        }
        /// <summary>
        /// Returns an empty list instead of the base Oracle extended properties.
        /// </summary>
        public override List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            return new List<string>();
        }
        public virtual string GetFriendlyDisplayNameForImport(bool isLite)
        {
            // The isLite flag is ignored and FriendlyDisplayName is returned.
            return FriendlyDisplayName;
        }
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeOracleEBS(synchronizeParameters);
        }
        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.OracleEBS;
        }
        public override ConnectionBase GetXmlConnectionModel()
        {
            // A new OracleEBSConnection on each call.
            return new OracleEBSConnection();
        }
    }
}
