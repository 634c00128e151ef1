/*
 * Validates an Azure Databricks workspace token against a Unity Catalog catalog and hands back the
 * client as the connection. GetConnectionString stores the trimmed host, token and catalog.
 * TryConnectionAsync reads them back, creates a DatabricksClient and fetches the named catalog.
 * CloseConnection disposes that client when the caller is done with it.
 */
using Brivitro.Import.Helpers.Databricks;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Microsoft.Azure.Databricks.Client;
using System;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class DatarbicksConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Timeout handed to DatabricksClient.CreateClient on every connection attempt.
        /// </summary>
        const int DEFAULT_TIMEOUT_IN_SECONDS = 30;
        public void CloseConnection(object connection)
        {
            (connection as DatabricksClient)?.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            // Null values become empty strings and surrounding whitespace is removed, so " host "
            // is stored as "host".
            var builder = new DbConnectionStringBuilder() {
                { "host", (parameters.Host ?? "").Trim() },
                { "token", (parameters.Password ?? "").Trim() },
                { "catalog", (parameters.Database ?? "").Trim() }
            };

            return builder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {            
            // Task.Run moves the async work onto a pool thread before blocking on it;
            // TryConnectionAsync catches its own exceptions, so this returns a result rather than
            // throwing.
            return Task.Run(() => TryConnectionAsync(tryConnectionParameters)).GetAwaiter().GetResult();
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = tryConnectionParameters.ConnectionStringBuilder() };
                var host = builder["host"].ToString();
                var token = builder["token"].ToString();
                var database = builder["catalog"].ToString();

                var client = DatabricksClient.CreateClient(
                    host,
                    token,
                    DEFAULT_TIMEOUT_IN_SECONDS);

                // Only the success of the call matters: a missing catalog, a bad token or an
                // unreachable host throws, and the catch rewords the exception through
                // DatabricksExceptionsHandler.
                _ = await client.UnityCatalog.Catalogs.Get(database, tryConnectionParameters.CancellationToken);

                return new ConnectionResult(null, null, client);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, DatabricksExceptionsHandler.PrettifyExceptionMessage(ex));
            }
        }
    }
}
