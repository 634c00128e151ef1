/*
 * Connects to Amazon QuickSight through QuickSightClientWrapper. GetConnectionString packs an
 * account id, access key, secret and region into a key=value string, taking them from Login,
 * Param1, Password and Param2. The private connect method parses that string back into a builder,
 * creates the wrapper and awaits its TestConnection. The blocking TryConnection runs the async
 * path on a thread-pool task and waits for it. Failures come back as a ConnectionResult holding
 * the exception and its message, and CloseConnection does nothing.
 */
using System;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.AmazonQuickSightConnector;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AmazonQuickSightConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // not used
        }

        /// <summary>
        /// A null parameters object raises ArgumentException rather than ArgumentNullException.
        /// </summary>
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters is null)
            {
                throw new ArgumentException($"Connection parameters object cannot be null.");
            }

            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder()
            {
                { "aws_account_id", parameters.Login },
                { "access_key_id", parameters.Param1 },
                { "secret_access_key", parameters.Password },
                { "region", parameters.Param2 }
            };

            return connectionStringBuilder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Starting the work with Task.Run before waiting lets the awaited steps resume on the
            // thread pool instead of on the caller's context.
            return Task.Run(() => TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder))
                .GetAwaiter().GetResult();
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return await TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder);
        }

        private async Task<ConnectionResult> TryConnectionAsync(Func<string> connectionStringBuilder)
        {
            try
            {
                DbConnectionStringBuilder builder =
                    new DbConnectionStringBuilder() { ConnectionString = connectionStringBuilder() };

                // The wrapper becomes the result's connection object only if TestConnection
                // completes without throwing.
                var client = new QuickSightClientWrapper(builder);
                await client.TestConnection();

                return new ConnectionResult(null, null, client);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
        }
    }
}
