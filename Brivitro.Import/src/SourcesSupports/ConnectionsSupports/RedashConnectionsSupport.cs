/*
 * Checks a Redash server. GetConnectionString stores the host and the API key under the host and
 * password keys, and TryConnectionAsync creates a RedashClient from them and asks for its status.
 * Success returns the client itself, which CloseConnection later disposes. A status other than OK,
 * or any exception, gives a result that carries an exception and a message. The synchronous
 * TryConnection runs the async check on the thread pool and blocks until it finishes.
 */
using System;
using System.Data.Common;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Models;
using Brivitro.Import.Enums;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Log.Error;
using Brivitro.QlikSenseConnector;
using Brivitro.RedashConnector;
using System.Threading.Tasks;


namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class RedashConnectionsSupport : IConnectionsSupport
    {
        #region Close connection

        public void CloseConnection(object connection)
        {
            (connection as RedashClient)?.Dispose();
        }

        #endregion

        #region String connections
        /// <summary>
        /// Builds connection string to the import database. Used to create a connection object.
        /// </summary>
        public string GetConnectionString(Models.ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            // A null Password leaves the password key out, and the key lookup in
            // TryConnectionAsync then throws and is reported through its catch.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder()
            {
                { "host", parameters.Host },
                { "password", parameters.Password }
            };
            return builder?.ConnectionString;
        }
        #endregion

        #region Try Connection
        public Models.ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return Task.Run(() => TryConnectionAsync(tryConnectionParameters)).Result;
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                DbConnectionStringBuilder connectionStringBuilder1 = new()
                {
                    ConnectionString = tryConnectionParameters.ConnectionStringBuilder.Invoke()
                };
                string host = connectionStringBuilder1["host"].ToString();
                // The cancellation token flows into both client creation and the status call; a
                // cancellation exception is caught below and returned as a result.
                RedashClient redash = await RedashClient.CreateClientAsync(connectionStringBuilder1["password"].ToString(), host, tryConnectionParameters.CancellationToken);
                var checkStatus = await redash.GetStatusAsync(tryConnectionParameters.CancellationToken);
                // Only the exact, case-sensitive string "OK" counts as success.
                if (checkStatus == "OK")
                {
                    return new ConnectionResult(redash);
                }
                return new ConnectionResult(new Exception(), "Wrong Host or API Key.");
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }
        #endregion
    }
}
