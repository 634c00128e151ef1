/*
 * Adapts the Cassandra support to Astra. It reuses the inherited behaviour and overrides the
 * type's identity (panel, images, database and command types, XML connection model, synchronize
 * query) along with two operations. GetDatabases connects through a cloud secure connection bundle
 * named by the connection string's host key and lists keyspaces with the inherited keyspace query.
 * GetServerTime asks the server for a now() timeuuid, then converts it to a timestamp in a second
 * query.
 */
using Brivitro.Import;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.App.Data.Astra;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Cassandra;
using Brivitro.App.Classes;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Resources;
using System.Windows.Forms;
using System.Drawing;
using Parsers;
using System.Globalization;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class AstraSupport : CassandraSupport, IDatabaseSupport
    {
        /// <summary>
        /// Returns no host placeholder; for this type the host value is passed to the driver as the
        /// secure connection bundle in GetDatabases.
        /// </summary>
        public override string HostPlaceholder => null;

        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.Astra;
        public override Image TypeImage => Brivitro.Resources.Resources.astradb_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.astradb_user_16;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Astra;

        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.Astra;
        }

        public override List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, IImportExceptionHandler exceptionHandler)
        {
            try
            {
                List<string> databases = new List<string>();
                // The connection string is split into keys, and host, username and password are
                // read from it below; a missing key makes the indexer throw, which the catch
                // reports.
                DbConnectionStringBuilder sourceConnectionString =
                        new DbConnectionStringBuilder { ConnectionString = connectionString };

                // CommandsWithTimeout.Timeout is multiplied by 1000 because the driver takes
                // milliseconds (30 becomes 30000). The using blocks dispose the row set, session
                // and cluster in reverse order on success and on error alike.
                using (Cluster cluster = Cluster.Builder()
                    .WithCloudSecureConnectionBundle((string)sourceConnectionString["host"])
                    .WithCredentials((string)sourceConnectionString["username"], (string)sourceConnectionString["password"])
                    .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                    .Build())
                using (ISession session = cluster.Connect())
                using (RowSet result = session.Execute(
                    new SimpleStatement(GET_KEYSPACE_LIST_COMMAND).SetReadTimeoutMillis(CommandsWithTimeout.Timeout * 1000)))
                {
                    foreach (Row row in result)
                    {
                        // Rows whose first column is null or DBNull are skipped, so the list holds
                        // only named keyspaces.
                        if (row[0] != null && !(row[0] is DBNull))
                        {
                            databases.Add(row[0]?.ToString());
                        }
                    }
                }
                return databases;
            }
            catch (Exception ex)
            {
                if (splashScreenManager != null)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                }

                exceptionHandler?.ShowMessageBox(ex.Message, "Error", Brivitro.Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                    Brivitro.Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Error);
            }
            // On failure this returns null rather than an empty list, after hiding the wait form
            // and reporting the message.
            return null;
        }

        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeAstra(synchronizeParameters);
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.Astra;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new AstraConnection();
        }

        public override DateTime? GetServerTime(object connection)
        {
            // The connection must be an open ISession; the as-cast yields null for any other
            // object.
            ISession astraConnection = connection as ISession;
            // now() produces a timeuuid from the server's clock, and system.local has a single
            // row, so the query returns one value.
            string queryGetUuid = @"SELECT now() AS ""uuid""
FROM system.local;";
            Row resultQuery = astraConnection.Execute(new SimpleStatement(queryGetUuid).SetReadTimeoutMillis(CommandsWithTimeout.Timeout * 1000)).FirstOrDefault();
            if (resultQuery == null || resultQuery.GetColumn("uuid") == null || String.IsNullOrEmpty(resultQuery["uuid"].ToString()))
            {
                return null;
            }
            // The timeuuid is embedded as a literal and converted to a timestamp with dateof.
            // system_schema.keyspaces has one row per keyspace, so the same value repeats and
            // FirstOrDefault takes the first.
            string queryGetDate = $@"SELECT CAST(dateof({resultQuery["uuid"]}) as TIMESTAMP) AS ""date""
FROM system_schema.keyspaces;";
            Row resultQueryDate = astraConnection.Execute(new SimpleStatement(queryGetDate).SetReadTimeoutMillis(CommandsWithTimeout.Timeout * 1000)).FirstOrDefault();
            if (resultQueryDate == null || resultQueryDate.GetColumn("date") == null || String.IsNullOrEmpty(resultQueryDate["date"].ToString()))
            {
                return null;
            }

            // The value is parsed with Convert.ToDateTime in the current culture and reformatted
            // to whole seconds, so fractional seconds are dropped (12:30:45.678 becomes 12:30:45).
            return DateTime.ParseExact(Convert.ToDateTime(resultQueryDate["date"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        }
    }
}
