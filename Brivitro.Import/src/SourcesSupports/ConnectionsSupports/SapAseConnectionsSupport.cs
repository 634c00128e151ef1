/*
 * Builds SAP ASE connection strings from connection parameters and opens AseConnection objects,
 * reporting success or failure as a ConnectionResult instead of throwing. GetConnectionString
 * checks the parameters object and passes its fields to a private overload that fills a generic
 * DbConnectionStringBuilder. The TryConnection methods call the caller's connection-string
 * delegate and open the connection, synchronously or asynchronously. The open connection is handed
 * back for later release through CloseConnection.
 */
using AdoNetCore.AseClient;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class SapAseConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // Only a connection that is not already Closed is closed and disposed, so an already
            // closed connection is not disposed here; any other object, null included, is ignored.
            if (connection is AseConnection aseConnection && aseConnection.State != System.Data.ConnectionState.Closed)
            {
                aseConnection.Close();
                aseConnection.Dispose();
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            return GetConnectionString(parameters.ApplicationName, parameters.Database,
                parameters.Host, parameters.Login, parameters.Password, parameters.Port, parameters.Charset);
        }

        string GetConnectionString(string applicationName, string database, string host,
                    string login, string password, int? port, string charset)
        {
            // Port is mandatory: a null port raises ArgumentException before anything is built.
            // Pooling is always switched on, and the builder formats the values, so port 5000 is
            // written as Port=5000.
            if (!port.HasValue) throw new ArgumentException("Specified port is not valid.");
            var builder = new DbConnectionStringBuilder()
            {
                ["Data Source"] = host,
                ["Port"] = port,
                ["Database"] = database,
                ["Uid"] = login,
                ["Pwd"] = password,
                ["Charset"] = charset,
                ["Pooling"] = true,
                ["ApplicationName"] = applicationName
            };
            return builder.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            AseConnection connection;
            try
            {
                // Both the delegate call and Open sit inside the try, so a failure while producing
                // the string is also returned as a failed result rather than thrown.
                connection = new AseConnection(tryConnectionParameters.ConnectionStringBuilder());
                connection.Open();
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
            return new ConnectionResult(connection: connection);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            AseConnection conn;
            try
            {
                conn = new AseConnection(tryConnectionParameters.ConnectionStringBuilder());
                // The caller's token goes to OpenAsync; a cancellation surfaces as an exception
                // and is returned as a failed result like any other error.
                await conn.OpenAsync(tryConnectionParameters.CancellationToken);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
            return new ConnectionResult(connection: conn);
        }
    }
}
