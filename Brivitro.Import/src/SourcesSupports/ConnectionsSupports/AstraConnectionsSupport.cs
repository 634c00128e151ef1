/*
 * Opens Cassandra sessions through a cloud secure connect bundle, reusing the Cassandra connection
 * support it derives from and overriding only how the connection string is built and how a session
 * is opened. GetConnectionString packs login, password and host into a key/value string, and both
 * TryConnection variants parse that same string back to configure the cluster builder. The bundle
 * path travels in the "host" key. Each failure becomes a ConnectionResult carrying the exception
 * and a message instead of being thrown.
 */
using Cassandra;
using System;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Import.Models;
using AuthenticationException = Cassandra.AuthenticationException;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class AstraConnectionsSupport : CassandraConnectionsSupport, Interfaces.IConnectionsSupport
    {
        /// <summary>
        /// Only login, password and host are stored; applicationName, database, port and
        /// withDatabase are accepted for the override signature but ignored.
        /// </summary>
        public override string GetConnectionString(string applicationName, string database, string host, string login, string password, int? port, bool withDatabase)
        {
            var builder = new DbConnectionStringBuilder()
            {
                { "username", login},
                { "password", password},
                { "host", host }
            };

            return builder?.ConnectionString;
        }

        public override ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            ISession session;
            // The string is expected in the format GetConnectionString produces, so the "host",
            // "username" and "password" keys read below must be present.
            var connString = tryConnectionParameters.ConnectionStringBuilder();
            var builder = new DbConnectionStringBuilder() { ConnectionString = connString };

            try
            {
                // The host value is passed as the secure connect bundle rather than a contact
                // point, and the shared timeout is multiplied by 1000 because WithQueryTimeout
                // takes milliseconds.
                session = Cluster.Builder().WithCloudSecureConnectionBundle((string)builder["host"])
                        .WithCredentials((string)builder["username"], (string)builder["password"])
                        .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                        .Build().Connect();
            }
            catch (AuthenticationException ae)
            {
                return new ConnectionResult(ae, "Can not authorize. Verify Client key and Secret key.");
            }
            catch (NoHostAvailableException nhae)
            {
                return new ConnectionResult(nhae, "Can not connect to the host. Check if the host is online and available and verify the Client and Secret key.");
            }            
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
                      
            // On success the open session is handed back inside the result.
            return new ConnectionResult(null, null, session);
        }

        public async override Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            ISession session;
            var connString = tryConnectionParameters.ConnectionStringBuilder();
            var builder = new DbConnectionStringBuilder() { ConnectionString = connString };

            try
            {
                // Same configuration as the synchronous path, but the session is opened with
                // ConnectAsync.
                session = await Cluster.Builder().WithCloudSecureConnectionBundle((string)builder["host"])
                        .WithCredentials((string)builder["username"], (string)builder["password"])
                        .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                        .Build().ConnectAsync();

            }
            catch (AuthenticationException ae)
            {
                return new ConnectionResult(ae, "Can not authorize. Verify Client key and Secret key.");
            }
            catch (NoHostAvailableException nhae)
            {
                return new ConnectionResult(nhae, "Can not connect to the host. Check if the host is online and available and verify the Client and Secret key.");
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
   
            return new ConnectionResult(null, null, session);
        }
    }
}
