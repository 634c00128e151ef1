/*
 * Opens IBM Db2 connections through ODBC and builds their connection strings. GetConnectionString
 * feeds the driver name, host, port, credentials and an optional database into an
 * OdbcConnectionStringBuilder. TryConnection and TryConnectionAsync open an OdbcConnection from
 * the resulting text and return it on success; CloseConnection closes and disposes it. ODBC
 * failures get a tailored message from GetConnectionExceptionMessage, plus the driver's own text
 * for the first error.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Data.Odbc;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class Db2ConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            var conn = connection as OdbcConnection;
            // Null, a non-ODBC object, or an already closed connection is left alone, so calling
            // this twice does nothing the second time.
            if (conn == null || conn.State == System.Data.ConnectionState.Closed)
                return;

            conn.Close();
            conn.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            // IdentifierName is used as the ODBC driver name.
            return GetConnectionString(parameters.Database, parameters.Host, parameters.Login, parameters.Password, parameters.Port, parameters.IdentifierName, parameters.WithDatabase);
        }

        private string GetConnectionString(string database, string host, string login, string password, int? port, string driverName, bool withDatabase = true)
        {
            // A port is required; a null port fails with ArgumentException before any key is set.
            if (port == null)
                throw new System.ArgumentException("Specified port is not valid.");

            var builder = new OdbcConnectionStringBuilder { Driver = driverName };
            builder["Hostname"] = host;
            builder["Port"] = port;
            builder["Uid"] = login;
            builder["Pwd"] = password;
            // When withDatabase is false, the Database key is left out entirely rather than set to
            // empty.
            if (withDatabase)
            {
                builder["Database"] = database;
            }

            builder["Patch2"] = 15;

            return builder.ToString();
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            OdbcConnection conn;
            try
            {
                conn = new OdbcConnection(tryConnectionParameters.ConnectionStringBuilder());
                conn.Open();
            }
            catch (OdbcException ex)
            {
                // The third argument carries the driver's text for the first ODBC error, alongside
                // the friendlier message.
                return new ConnectionResult(ex, GetConnectionExceptionMessage(ex), ex.Errors[0]?.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(null, null, conn);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            OdbcConnection conn; ;
            try
            {
                conn = new OdbcConnection(tryConnectionParameters.ConnectionStringBuilder());
                await conn.OpenAsync(tryConnectionParameters.CancellationToken);
            }
            catch (OdbcException ex)
            {
                return new ConnectionResult(ex, GetConnectionExceptionMessage(ex), ex.Errors[0]?.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(null, null, conn);
        }

        private string GetConnectionExceptionMessage(OdbcException ex)
        {
            var docsLink = "https://www-01.ibm.com/support/docview.wss?rs=4020&uid=swg21385217";
            // SQLSTATE IM002 is the ODBC code for a data source or driver that was not found. The
            // message points to installing the driver and suggests the opposite bitness, because
            // ODBC drivers are matched to the process: a 64-bit process is told to try 32-bit, and
            // a 32-bit process 64-bit.
            if (ex.Errors[0].SQLState == "IM002")
            {
                string otherBitness = Environment.Is64BitProcess ? "32" : "64";
                return $"Data source name not found and no default driver specified." +
                       $"{System.Environment.NewLine}Install IBM DB2 ODBC Driver, " +
                       $"see <href={docsLink}>IBM Support page</href> for more information." +
                       $"{System.Environment.NewLine}If you have installed the driver, try running Brivitro in {otherBitness}-bit mode.";
            }
            // Every other ODBC error gets this generic text; the driver's specific text still
            // reaches the result through the third argument.
            return "Unable to connect to database.";
        }
    }
}
