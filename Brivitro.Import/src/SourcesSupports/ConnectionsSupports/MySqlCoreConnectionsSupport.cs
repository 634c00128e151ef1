/*
 * A MySQL connection support on the same MySqlConnector types that differs from
 * MySqlConnectionsSupport in details. Its string builder is private, and it sets the SSL key,
 * certificate and CA properties even when they are empty. It leaves TreatTinyAsBoolean at the
 * builder's default. Its tests build the connection string once and reuse it for the SSL check and
 * the connection. As there, SSL problems and exceptions become failed results, and success carries
 * the open connection.
 */
using MySqlConnector;
using System;
using Brivitro.Import.Helpers.MySql;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class MySqlCoreConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Closes and disposes only a MySqlConnection that is not already Closed; other objects and
        /// closed connections are ignored.
        /// </summary>
        public void CloseConnection(object connection)
        {
            MySqlConnection con = connection as MySqlConnection;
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
            else
            {
                return GetConnectionString(parameters.Database,
                                           parameters.Host,
                                           parameters.Login,
                                           parameters.Password,
                                           parameters.Port,
                                           parameters.SSLType,
                                           parameters.WithDatabase,
                                           true,
                                           parameters.KeyPath,
                                           parameters.CertPath,
                                           parameters.CaPath,
                                           parameters.Cipher);
            }
        }

        /// <summary>
        /// Throws on a null port. Null or empty path and cipher arguments reach the builder as
        /// empty strings, not null. Pooling is off, and the charset is utf8 unless setUtf8Charset
        /// is false, in which case it is empty.
        /// </summary>
        private string GetConnectionString(string database, string host, string login, string password, int? port, string sslType, bool withDatabase = true, bool setUtf8Charset = true, string keyPath = null, string certPath = null, string caPath = null, string cipher = null)
        {
            if (!port.HasValue)
            {
                throw new ArgumentException("Specified port is not valid.");
            }

            string charset = setUtf8Charset ? "utf8" : string.Empty;
            string ciphersuite = string.IsNullOrEmpty(cipher) ? string.Empty : cipher;
            string key = string.IsNullOrEmpty(keyPath) ? string.Empty : keyPath;
            string cert = string.IsNullOrEmpty(certPath) ? string.Empty : certPath;
            string ca = string.IsNullOrEmpty(caPath) ? string.Empty : caPath;

            var builder = new MySqlConnectionStringBuilder
            {
                UserID = login,
                Password = password,
                Server = host,
                Pooling = false,
                CharacterSet = charset,
                TlsCipherSuites = ciphersuite,
                SslMode = MySqlSSLHelper.GetMySqlSslMode(sslType),
                SslKey = key,
                SslCert = cert,
                SslCa = ca,
                ConvertZeroDateTime = true //converts invalid DateTime  ("0000-00-00 00:00:00") values to DateTime.MinValue
            };

            if (port.HasValue)
                builder.Port = (uint)port;
            // With withDatabase false the database is left out of the string.
            if (withDatabase) builder.Database = database;

            return builder.ToString();
        }

        /// <summary>
        /// The string is built once and used for both the SSL check and the connection, so the
        /// delegate is called a single time. A MySqlException is translated by
        /// MySqlExceptionHandler; other exceptions keep their own text.
        /// </summary>
        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            MySqlConnection con;
            try
            {
                string connectionString = tryConnectionParameters.ConnectionStringBuilder();
                var sslProblem = MySqlSSLHelper.CheckSslConfiguration(connectionString);
                if (sslProblem != null)
                {
                    return new ConnectionResult(sslProblem, sslProblem.Message);
                }
                con = new MySqlConnection(connectionString);
                con.Open();
            }
            catch (MySqlException ex)
            {
                return new ConnectionResult(ex, MySqlExceptionHandler.GetExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
            return new ConnectionResult(null, null, con);
        }

        /// <summary>
        /// Same steps as TryConnection; only OpenAsync observes the cancellation token.
        /// </summary>
        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            MySqlConnection conn;
            try
            {
                string connectionString = tryConnectionParameters.ConnectionStringBuilder();
                var sslProblem = MySqlSSLHelper.CheckSslConfiguration(connectionString);
                if (sslProblem != null)
                {
                    return new ConnectionResult(sslProblem, sslProblem.Message);
                }
                conn = new MySqlConnection(connectionString);
                await conn.OpenAsync(tryConnectionParameters.CancellationToken);
            }
            catch (MySqlException ex)
            {
                return new ConnectionResult(ex, MySqlExceptionHandler.GetExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(null, null, conn);
        }
    }
}
