/*
 * Opens and closes Cassandra sessions with the DataStax driver. GetConnectionString turns the
 * shared parameters into a Cassandra connection string with contact point, port, optional default
 * keyspace and credentials. TryConnection and TryConnectionAsync build a cluster from the
 * parameters' connection string with the shared query timeout and return the connected session in
 * the result. CloseConnection disposes that session and shuts its cluster down. The connect
 * methods are virtual, so derived supports can replace the connect step.
 */
using System;
using System.IO.Compression;
using System.Threading.Tasks;
using Cassandra;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class CassandraConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // CommandsWithTimeout.Cassandra maps the stored connection object to a session; a null
            // session leaves nothing to close.
            var session = Tools.SqlCommands.CommandsWithTimeout.Cassandra(connection);
            if (session == null) return;

            // The cluster reference is read before the session is disposed so the cluster can
            // still be shut down afterwards; shutdown comes before disposing the cluster.
            var cluster = session.Cluster;
            session.Dispose();
            if (cluster == null) return;
            
            cluster.Shutdown();
            cluster.Dispose();
        }

        public string GetConnectionString(Models.ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            return GetConnectionString(parameters.ApplicationName, parameters.Database,
                parameters.Host, parameters.Login, parameters.Password,
                parameters.Port, parameters.WithDatabase);
        }
        
        public virtual string GetConnectionString(string applicationName, string database,
            string host, string login, string password, int? port, bool withDatabase)
        {

            if (port == null)
            {
                // A missing port is rejected here because the builder needs a concrete value.
                throw new ArgumentException("Specified port is not valid.");
            }

            var stringBuilder = new CassandraConnectionStringBuilder
            {
                ContactPoints = new[] {host},
                Port = port.Value
            };
            // When withDatabase is false no default keyspace is set, so the session starts without
            // one.
            if (withDatabase)
            {
                stringBuilder.DefaultKeyspace = database;
            }

            // Authentication
            stringBuilder.Username = login;
            stringBuilder.Password = password;

            return stringBuilder.ToString();
        }        

        /// <summary>
        /// Attempts to connect to a database with given credentials and parameters.
        /// </summary>
        /// <param name="tryConnectionParameters"></param>
        /// <returns>Information if connection was successful or not, plus a message with info why it wasn't.</returns>
        public virtual ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            ISession session;
            try
            {
                // Timeout is multiplied by 1000 because the driver takes milliseconds, so a
                // Timeout of 30 gives a 30000 ms query timeout. Failures in Build and in Connect
                // both land in the catch and become a failed result.
                session = Cluster.Builder()
                                 .WithConnectionString(tryConnectionParameters.ConnectionStringBuilder())
                                 .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                                 .Build()
                                 .Connect();
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(connection: session);
        }

        /// <summary>
        /// Attempts to connect to a database with given credentials and parameters.
        /// </summary>
        /// <param name="tryConnectionParameters"></param>
        /// <returns>Information if connection was successful or not, plus a message with info why it wasn't.</returns>
        public virtual async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            ISession session;
            try
            {

                // Unlike the synchronous method, only the connect step is awaited. The cluster
                // built here stays reachable through session.Cluster, which CloseConnection uses.
                var cluster = Cluster.Builder()
                                     .WithConnectionString(tryConnectionParameters.ConnectionStringBuilder())
                                     .WithQueryTimeout(CommandsWithTimeout.Timeout * 1000)
                                     .Build();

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
