/*
 * Builds Npgsql connection strings, covering SSL files, an encrypted certificate password and TCP
 * keepalive, and opens `NpgsqlConnection` objects. Both opening paths return a `ConnectionResult`
 * instead of throwing. The instance methods just forward to static overloads and pass the database
 * name, which is used to word Npgsql error messages. Connection strings turn pooling off, so each
 * open and close acts on its own physical connection.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Import.Helpers;
using Brivitro.Import.Helpers.PostgreSql;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Import.Tools.SSL;
using Npgsql;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class PostgreSqlConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // Objects of other types and connections that are already closed are left untouched.
            if (connection is NpgsqlConnection npgsqlConn && npgsqlConn.State != System.Data.ConnectionState.Closed)
            {
                npgsqlConn.Close();
                npgsqlConn.Dispose();
            }
        }

        /// <inheritdoc />
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            return GetConnectionString(parameters.Database, parameters.Host, parameters.Login, parameters.Password, parameters.Port, parameters.CertPath, parameters.KeyPath, parameters.CaPath, parameters.Param1, parameters.WithDatabase, parameters.SSLType);
        }

        /// <summary>
        /// The port is always required. When `withDatabase` is false, no Database keyword is
        /// written. `SSLType` defaults to "DISABLE" and is mapped to an Npgsql `SslMode` by
        /// `PostgreSqlSSLHelper`.
        /// </summary>
        public static string GetConnectionString(string database, string host, string login, string password, int? port, string certPath, string keyPath, string caPath, string encryptedCertPassword, bool withDatabase = true, string SSLType = "DISABLE")
        {
            if (!port.HasValue)
            {
                throw new ArgumentException("Specified port is not valid.");
            }

            NpgsqlConnectionStringBuilder pgbuilder;

            pgbuilder = new NpgsqlConnectionStringBuilder
            {
                Host = host,
                Port = (int)port,
            };

            if (withDatabase)
            {
                pgbuilder.Database = database;
            }

            // This is the connection-establishment timeout, taken from the shared command timeout
            // setting.
            pgbuilder.Timeout = CommandsWithTimeout.Timeout;
            pgbuilder.Username = login;
            pgbuilder.Password = password;
            // With pooling off, `Close` ends the physical connection instead of returning it to a
            // pool.
            pgbuilder.Pooling = false;
            pgbuilder.SslMode = PostgreSqlSSLHelper.StringToNpgsqlType(SSLType);
            // Empty or null paths leave the builder's SSL file settings at their defaults.
            if (!String.IsNullOrEmpty(certPath))
            {
                pgbuilder.SslCertificate = certPath;
            }
            if (!String.IsNullOrEmpty(keyPath))
            {
                pgbuilder.SslKey = keyPath;
            }
            if (!String.IsNullOrEmpty(caPath))
            {
                pgbuilder.RootCertificate = caPath;
            }

            // `Param1` arrives here as the encrypted certificate password. It is decrypted so that
            // the plain value is written into the returned string.
            if (!String.IsNullOrEmpty(encryptedCertPassword))
            {
                pgbuilder.SslPassword = SSLSettings.DecryptCertPassword(encryptedCertPassword);
            }

            pgbuilder.TcpKeepAlive = true;
            // Keepalive values are in seconds: 30 * 60 is 30 minutes idle before the first probe,
            // and 5 * 60 is 5 minutes between probes.
            pgbuilder.TcpKeepAliveTime = 30 * 60;
            pgbuilder.TcpKeepAliveInterval = 5 * 60;

            return pgbuilder?.ToString();
        }

        /// <inheritdoc />
        public virtual ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return TryConnection(tryConnectionParameters.DatabaseName, tryConnectionParameters.ConnectionStringBuilder);
        }

        /// <summary>
        /// Npgsql errors get a message worded with the database name, while any other exception,
        /// including one thrown by the delegate, passes its raw message through. On success the
        /// open connection belongs to the caller.
        /// </summary>
        public static ConnectionResult TryConnection(string name, Func<string> connectionStringBuilder)
        {
            NpgsqlConnection conn;
            try
            {
                conn = new NpgsqlConnection(connectionStringBuilder());
                conn.Open();
            }
            catch(NpgsqlException e)
            {
                return new ConnectionResult(e,
                    PostgreSqlExceptionHandler.GetExceptionMessage(e, name));
            }
            catch(Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }

            return new ConnectionResult(null, null, conn);
        }
        /// <inheritdoc />
        public virtual async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return await TryConnectionAsync(tryConnectionParameters.DatabaseName, tryConnectionParameters.ConnectionStringBuilder, tryConnectionParameters.CancellationToken);
        }

        /// <summary>
        /// This mirrors the synchronous overload, with the cancellation token passed to
        /// `OpenAsync`. Any exception raised while opening is returned as a failed result rather
        /// than propagated.
        /// </summary>
        public static async Task<ConnectionResult> TryConnectionAsync(string name, Func<string> connectionStringBuilder, CancellationToken cancellationToken)
        {
            NpgsqlConnection conn;
            try
            {
                conn = new NpgsqlConnection(connectionStringBuilder());
                await conn.OpenAsync(cancellationToken);
            }
            catch (NpgsqlException e)
            {
                return new ConnectionResult(e, PostgreSqlExceptionHandler.GetExceptionMessage(e, name));
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, e.Message);
            }

            return new ConnectionResult(null, null, conn);
        }
    }
}
