/*
 * Builds and tests ODBC connection strings. GetConnectionString hands the Password field to
 * DataSources.CompleteConnectionString and re-serialises the result through
 * OdbcConnectionStringBuilder. The test methods open an OdbcConnection from the delegate's string.
 * On success they return the open connection together with that exact string as
 * NewConnectionString. Any failure becomes a result carrying the exception's own message.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Data.Common;
using System.Data.Odbc;
using Brivitro.Data.Odbc;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class OdbcConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Only an OdbcConnection that is not already Closed is closed and disposed; anything else
        /// is ignored.
        /// </summary>
        public void CloseConnection(object connection)
        {
            OdbcConnection con = connection as OdbcConnection;
            if (con != null &&
                con.State != System.Data.ConnectionState.Closed)
            {
                con.Close();
                con.Dispose();
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            // The whole base string is derived from the Password field; no other parameter is read
            // here.
            var connectionString = DataSources.CompleteConnectionString(parameters.Password);
            var builder = new OdbcConnectionStringBuilder(connectionString);
            return builder.ToString();
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            OdbcConnection con;
            string newConnectionString;
            try
            {
                // The string is fetched once and kept, so the string returned as
                // NewConnectionString is the one the connection opened with.
                newConnectionString = tryConnectionParameters.ConnectionStringBuilder();
                con = new OdbcConnection(newConnectionString);
                con.Open();
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(null, null, con)
            {
                NewConnectionString = newConnectionString
            };
        }

        /// <summary>
        /// Same as TryConnection, with the cancellation token passed to OpenAsync.
        /// </summary>
        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            OdbcConnection conn;
            string newConnectionString;
            try
            {
                newConnectionString = tryConnectionParameters.ConnectionStringBuilder();
                conn = new OdbcConnection(newConnectionString);
                await conn.OpenAsync(tryConnectionParameters.CancellationToken);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(null, null, conn) {NewConnectionString = newConnectionString};
        }
    }
}
