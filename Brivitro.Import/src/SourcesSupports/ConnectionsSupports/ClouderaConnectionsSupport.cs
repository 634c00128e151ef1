/*
 * Tests a Cloudera server by building a ClouderaClient from the host, login, password and SSL type
 * in the parameters' connection string and calling the client's connection check. It reuses the
 * Apache Atlas support as its base class and overrides only closing and testing.
 */
using System;
using System.Data.Common;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.ApacheAtlasCatalog;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SSLTypeEnum;
using System.Net.Http;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class ClouderaConnectionsSupport : ApacheAtlasConnectionsSupport, IConnectionsSupport
    {
        /// <summary>
        /// Disposes the object only when it is a ClouderaClient; anything else, including null, is
        /// ignored.
        /// </summary>
        public override void CloseConnection(object connection)
        {
            (connection as ClouderaClient)?.Dispose();
        }

        /// <summary>
        /// The builder is created before the try, so a malformed connection string throws to the
        /// caller instead of becoming a failed result.
        /// </summary>
        public override ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Get builder from parameters
            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder
            {
                ConnectionString = tryConnectionParameters.ConnectionStringBuilder()
            };

            try
            {
                // The builder's indexer throws for a missing key, so a string lacking sslType,
                // host, login or password ends in the catch below. Only TLS12 turns SSL on.
                var sslType = SSLTypeEnum.StringToType(connectionStringBuilder["sslType"].ToString());
                var sslEnabled = sslType == SSLType.TLS12;
                var client = new ClouderaClient(connectionStringBuilder["host"].ToString(), 
                    connectionStringBuilder["login"].ToString(),
                    connectionStringBuilder["password"].ToString(),
                    "",
                    sslEnabled);

                // The async check runs on a pool thread while the caller blocks for its result, so
                // it does not resume on the caller's synchronization context.
                var connected = Task.Run(() => client.TryConnection()).GetAwaiter().GetResult();

                if (connected)
                    return new ConnectionResult(connection: client);

                return new ConnectionResult(null, "Couldn't connect to the server with the provided credentials" + Environment.NewLine + Environment.NewLine + "Please check if the server is up and the credentials are correct.", true);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }
    }
}
