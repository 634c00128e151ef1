/*
 * Adapts the dbt Core support for dbt Cloud by returning fixed cloud-specific type, panel and
 * connection values. It also exposes static helpers that query accounts, runs and catalog
 * availability through one client kept in static fields. That client is shared by every caller and
 * rebuilt whenever the token or host changes. The async client calls are run synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.DBTConnector.DBTCloud;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.DatabasesSupport;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class DBTCloudSupport : DBTCoreSupport, IDatabaseSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// Holds the cached client together with the Token and Host it was created with;
        /// GetDBTCloudClient is the only code that changes these.
        /// </summary>
        private static DBTCloudClient dBTCloudClientInstance;
        private static string Token { get; set; }
        public override string HostPlaceholder => null;
        private static string Host { get; set; }

        private static DBTCloudClient GetDBTCloudClient(string token, string host)
        {
            // The cached client is reused only when both stored values are non-empty and equal the
            // arguments. For example, a call with the same token but a new host disposes the old
            // client and builds a new one.
            if (dBTCloudClientInstance == null ||
                string.IsNullOrEmpty(Token) || token != Token ||
                string.IsNullOrEmpty(Host) || host != Host)
            {
                dBTCloudClientInstance?.Dispose();
                Token = token;
                Host = host;
                dBTCloudClientInstance = new DBTCloudClient(token, host);
            }

            return dBTCloudClientInstance;
        }

        protected override DatabaseType DatabaseType => DatabaseType.DbtCloud;

        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.DBTCloud;

        /// <summary>
        /// Always reports DbtCloud; the connection and version arguments are not inspected.
        /// </summary>
        public override DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType.DbtCloud;
        }

        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return FriendlyDisplayName;
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.DBTCloud;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
           return new DBTCloudConnection();
        }
        
        public static Dictionary<string, BigInteger> GetDictionaryOfAccountsWithKeysToShow(string token, string host)
        {
            var client = GetDBTCloudClient(token, host);
            // Running on the thread pool and blocking with GetResult makes the call synchronous.
            // Failures come back as the original exception rather than an AggregateException.
            Dictionary<string, BigInteger> dictionaryOfAccounts = Task.Run(() => client.DictionaryOfAccountsAsync()).GetAwaiter().GetResult();
            // Keys become "name (id)", e.g. "Sales" with 42 becomes "Sales (42)", still mapped to
            // 42.
            return dictionaryOfAccounts.ToDictionary(x => $"{x.Key} ({x.Value})", x => x.Value);
        }

        public static bool IsCatalogAvailable(String token, String host, BigInteger accountId, BigInteger runId)
        {
            var client = GetDBTCloudClient(token, host);
            return Task.Run(() => client.IsCatalogAvailableAsync(accountId,runId)).GetAwaiter().GetResult();
        }

        public static BigInteger? GetIdOfLastRun(String token, String host, BigInteger accountId)
        {
            var client = GetDBTCloudClient(token, host);
            return Task.Run(() => client.GetLastRun(accountId)).GetAwaiter().GetResult();
        }
    }
}
