/*
 * Opens Cassandra driver sessions against Amazon Keyspaces, reusing the inherited Cassandra
 * connection handling but always attaching TLS settings built here. The blocking and awaitable
 * connects follow the same steps. Each builds a cluster from the caller's connection string, sets
 * a query timeout from CommandsWithTimeout.Timeout, and returns the live session inside a
 * ConnectionResult. Any exception becomes a failed result carrying its message instead of
 * propagating. The TLS settings come from SslOptions, which pins TLS 1.3 and supplies a
 * certificate collection loaded from the project resources.
 */
using Cassandra;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using System;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AmazonKeyspacesConnectionsSupport : CassandraConnectionsSupport, IConnectionsSupport
    {
        /// <summary>
        /// Hides the base SslOptions with new, and a fresh SSLOptions object is built on every
        /// read. Code holding this object through a CassandraConnectionsSupport-typed reference
        /// gets the base member, not this one.
        /// </summary>
        public new SSLOptions SslOptions
        {
            get
            {
                // The second argument turns off certificate revocation checking. The callback
                // accepts the server certificate only when the platform reported no policy errors
                // at all.
                return new SSLOptions(SslProtocols.Tls13, false, (sender, certificate, chain, errors) =>
                {
                    return errors == SslPolicyErrors.None;
                }).SetCertificateCollection(GetAmazonCertificate());
            }
        }

        public override ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                Cassandra.ISession session = Cassandra.Cluster
                    .Builder()
                    .WithConnectionString(tryConnectionParameters.ConnectionStringBuilder())
                    .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                    .WithSSL(SslOptions)
                    .Build()
                    .Connect();

                return new ConnectionResult(null, null, session);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
        }

        public override async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                Cassandra.ISession session = await Cassandra.Cluster
                    .Builder()
                    .WithConnectionString(tryConnectionParameters.ConnectionStringBuilder())
                    .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                    .WithSSL(SslOptions)
                    .Build()
                    .ConnectAsync();

                return new ConnectionResult(null, null, session);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
        }

        /// <summary>
        /// Wraps the single resource certificate in a collection so SslOptions can hand it to the
        /// driver; a new certificate object is created on each call.
        /// </summary>
        public X509Certificate2Collection GetAmazonCertificate()
        {
            X509Certificate2Collection certificates = new X509Certificate2Collection();

            X509Certificate2 Cert1 = new X509Certificate2(Resources.Resources.Amazon_Keyspaces_SSL);

            certificates.Add(Cert1);

            return certificates;
        }
    }
}
