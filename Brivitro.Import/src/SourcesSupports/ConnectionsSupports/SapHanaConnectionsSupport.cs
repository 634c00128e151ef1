/*
 * Builds encrypted SAP HANA connection strings and opens HanaConnection objects, turning every
 * error into a ConnectionResult. The synchronous and asynchronous TryConnection methods share the
 * same error handling. A driver error whose messages mention a timeout or a failed connection gets
 * one message pointing at host and port. Other driver errors and non-driver exceptions keep their
 * own messages. CloseConnection releases the connections these methods return.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Sap.Data.Hana;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class SapHanaConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // A connection already in the Closed state is left as it is and not disposed; objects
            // that are not HanaConnection are ignored.
            if (connection is HanaConnection hanaConnection && hanaConnection.State != ConnectionState.Closed)
            {
                hanaConnection.Close();
                hanaConnection.Dispose();
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            return GetConnectionString(parameters.Host, parameters.Login, parameters.Password, parameters.Port);
        }

        string GetConnectionString(string host, string login, string password, int? port)
        {
            // Host and port are joined into one Server value, so host db1 with port 1234 gives
            // Server=db1:1234; a null port throws ArgumentException instead. Encryption and
            // certificate validation are switched on for every string built here.
            if (!port.HasValue) throw new ArgumentException("Specified port is not valid.");
            var builder = new DbConnectionStringBuilder()
            {
                ["Server"] = $"{host}:{port}",
                ["UID"] = login,
                ["PWD"] = password,
                ["encrypt"] = true,
                ["sslValidateCertificate"] = true
            };
            return builder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            HanaConnection connection = null;
            try
            {
                connection = new HanaConnection(tryConnectionParameters.ConnectionStringBuilder());
                connection.Open();
            }
            catch (HanaException exception)
            {
                // Every error in the exception's Errors collection is checked, and the match is
                // case-insensitive, so an error reading "Connection Failed" or "TIMEOUT" also
                // selects the host-and-port message.
                if (exception.Errors.Cast<HanaError>().Any(x => x.Message.IndexOf("timeout",
                        StringComparison.OrdinalIgnoreCase) != -1 || x.Message.IndexOf("connection failed",
                        StringComparison.OrdinalIgnoreCase) != -1))
                {
                    string message = "Connection failed. Make sure provided host and port values are correct.";
                    return new ConnectionResult(exception: exception, message: message);
                }
                // A driver error that matches neither phrase is reported with the exception's own
                // message.
                return new ConnectionResult(exception: exception, message: exception.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
            return new ConnectionResult(connection: connection);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            HanaConnection conn;
            try
            {
                conn = new HanaConnection(tryConnectionParameters.ConnectionStringBuilder());
                // The caller's token is passed to OpenAsync; a cancellation ends up in the general
                // catch and is returned as a failed result.
                await conn.OpenAsync(tryConnectionParameters.CancellationToken);
            }
            catch (HanaException exception)
            {
                // Same test as in TryConnection: any error mentioning a timeout or a failed
                // connection, in any letter case, gets the host-and-port message.
                if (exception.Errors.Cast<HanaError>().Any(x => x.Message.IndexOf("timeout",
                        StringComparison.OrdinalIgnoreCase) != -1 || x.Message.IndexOf("connection failed",
                        StringComparison.OrdinalIgnoreCase) != -1))
                {
                    string message = "Connection failed. Make sure provided host and port values are correct.";
                    return new ConnectionResult(exception: exception, message: message);
                }
                return new ConnectionResult(exception: exception, message: exception.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
            return new ConnectionResult(connection: conn);
        }
    }
}
