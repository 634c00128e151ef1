/*
 * Connects to a Cassandra endpoint like the base support but requires TLS 1.2 with server
 * certificate validation. Both connect methods hide the base versions with new. Because the class
 * lists IConnectionsSupport again, calls through that interface reach these methods, while calls
 * through a CassandraConnectionsSupport reference still run the base ones. CloseConnection and
 * GetConnectionString come unchanged from the base class.
 */
using Cassandra;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SSL;
using System;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class CosmosDbCassandraApiSupport : CassandraConnectionsSupport, IConnectionsSupport
    {
        public new ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            ISession session;
            try
            {
                // The connection string is parsed here only to read its contact points for the
                // host name resolver below; the cluster builder parses it again on its own.
                var cqlConnectionStringBuilder = new CassandraConnectionStringBuilder(tryConnectionParameters.ConnectionStringBuilder());
                var cluster = Cluster.Builder()
                                    .WithConnectionString(tryConnectionParameters.ConnectionStringBuilder())
                                    .WithQueryTimeout(Tools.SqlCommands.CommandsWithTimeout.Timeout * 1000)
                                    .WithSSL(new SSLOptions(SslProtocols.Tls12, true, SSLCertificateValidator.ValidateServerCertificate)
                                        .SetHostNameResolver((ipAddress) => cqlConnectionStringBuilder.ContactPoints.FirstOrDefault()))
                                    .Build();
                session = cluster.Connect();
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(connection: session);
        }

        public new async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            ISession session;
            try
            {
                var cqlConnectionStringBuilder = new CassandraConnectionStringBuilder(tryConnectionParameters.ConnectionStringBuilder());
                var cluster = Cluster.Builder()
                                    .WithConnectionString(tryConnectionParameters.ConnectionStringBuilder())
                                    .WithQueryTimeout(Tools.SqlCommands.CommandsWithTimeout.Timeout * 1000)
                                    .WithSSL(new SSLOptions(SslProtocols.Tls12, true, SSLCertificateValidator.ValidateServerCertificate)
                                        .SetHostNameResolver((ipAddress) => cqlConnectionStringBuilder.ContactPoints.FirstOrDefault()))
                                    .Build();
                // Only the connect step is asynchronous; building the cluster runs synchronously,
                // as in TryConnection.
                session = await cluster.ConnectAsync();
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(connection: session);
        }
    }
}
