/*
 * Builds Vertica connection strings and opens and closes Vertica connections. Parameters are
 * checked, then copied into a VerticaConnectionStringBuilder with ResultBufferSize fixed at 0. The
 * test methods open a connection from the built string and return either the connection or the
 * failure, and CloseConnection releases the connection.
 */
using System;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Vertica.Data.VerticaClient;
using Brivitro.Import.Tools.SqlCommands;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class VerticaConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // Any object that is not a VerticaConnection, and any connection already Closed, is
            // left alone; Dispose runs only when Close did.
            var verticaConnection = connection as VerticaConnection;
            if (verticaConnection != null && verticaConnection.State != System.Data.ConnectionState.Closed)
            {
                verticaConnection.Close();
                verticaConnection.Dispose();
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            return GetConnectionString(parameters.Host, parameters.Port, parameters.Database, parameters.Login, parameters.Password);
        }

        private string GetConnectionString(string host, int? port, string database, string login, string password)
        {
            // A missing port is rejected here because the builder needs a concrete integer, and
            // reading port.Value on an empty nullable would throw.
            if (!port.HasValue)
            {
                throw new ArgumentException("Specified port is not valid.");
            }
            var connectionString = new VerticaConnectionStringBuilder
            {
                Host = host,
                Port = port.Value,
                Database = database,
                User = login,
                Password = password,
                ResultBufferSize = 0
            };
            return connectionString.ToString();
        }

        public ConnectionResult TryConnection(TryConnectionParameters parameters)
        {
            VerticaConnection verticaConnection;
            try
            {
                verticaConnection = new VerticaConnection(parameters.ConnectionStringBuilder());
                verticaConnection.Open();
            }
            catch (Exception e)
            {
                // Only the outer message is reported, unlike the Tableau support, which collects
                // inner messages; the exception itself is kept in the result.
                return new ConnectionResult(e, e.Message);
            }
            return new ConnectionResult(null, null, verticaConnection);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters parameters)
        {
            VerticaConnection verticaConnection;
            try
            {
                verticaConnection = new VerticaConnection(parameters.ConnectionStringBuilder());
                // The cancellation token is passed to OpenAsync; a cancellation raises an
                // exception that the catch turns into a failed result.
                await verticaConnection.OpenAsync(parameters.CancellationToken);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }
            return new ConnectionResult(null, null, verticaConnection);
        }
    }
}
