/*
 * Builds key=value connection strings for Neo4j and tests them by opening a Neo4jSession and
 * running a trivial query. The string carries the host, login and password, and optionally the
 * database, and Neo4jSession parses it back. A successful test returns the open session as the
 * connection. CloseConnection turns the object back into a session through
 * CommandsWithTimeout.Neo4j and disposes it. The async test wraps the synchronous one.
 */
using System;
using System.Data.Common;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Threading.Tasks;
using Brivitro.Import.Model.Neo4j;
using Brivitro.Import.Tools.SqlCommands;
using Neo4j.Driver;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class Neo4jConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // When the conversion yields null, the null-conditional call skips the dispose.
            Neo4jSession? session = CommandsWithTimeout.Neo4j(connection);
            session?.Dispose();
        }


        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            else
            {
                // Values are escaped by the builder that Neo4jSession also parses with, so a
                // semicolon or '=' in the login or password stays in its value. Host is trimmed and
                // must not be null.
                var connectionString = new DbConnectionStringBuilder
                {
                    ["host"] = parameters.Host.Trim(),
                    ["login"] = parameters.Login,
                    ["password"] = parameters.Password
                };

                // The database key is added only when WithDatabase is set and a name is given;
                // otherwise the key is absent from the string.
                if (parameters.WithDatabase && !string.IsNullOrEmpty(parameters.Database))
                {
                    connectionString["database"] = parameters.Database;
                }
                return connectionString.ConnectionString;
            }
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                // Any failure while creating the session or running the query lands in the catches
                // below; on success the session is left open and returned.
                Neo4jSession session = new Neo4jSession(tryConnectionParameters.ConnectionStringBuilder());
                session.Run("MATCH () Return 1 Limit 1");
                return new ConnectionResult(null, null, session);
            }
            catch (AuthenticationException ex)
            {
                return new ConnectionResult(ex, "Wrong username or password");
            }
            catch (Neo4j.Driver.Neo4jException ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        /// <summary>
        /// Runs the synchronous test on the calling thread and returns it as a completed task; the
        /// cancellation token is not used.
        /// </summary>
        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }
    }
}
