/*
 * Builds MySQL connection strings with MySqlConnectionStringBuilder and tests them by opening a
 * MySqlConnection. The virtual instance methods forward to static overloads, so the same building
 * and testing can be used without an instance. Before each connection attempt, the string goes
 * through MySqlSSLHelper.CheckSslConfiguration. A problem it reports is returned as a failed
 * result, and no connection is tried. On success the open connection is handed back, and
 * CloseConnection later closes and disposes it.
 */
using MySqlConnector;
using System;
using Brivitro.Import.Helpers.MySql;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class MySqlConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Accepts any object. Anything that is not a MySqlConnection, or one already in the Closed
        /// state, is left untouched, so an already closed connection is not disposed here.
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

        public virtual string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            else
            {
                // The literal true always requests the utf8 charset for connection strings built
                // through the parameters object.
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
        /// A null port throws before anything is built. Empty key, certificate and CA paths are not
        /// written, so those builder properties keep their defaults. Pooling is switched off, so
        /// connections are not pooled. ConvertZeroDateTime is on and TreatTinyAsBoolean is off. For
        /// example, port 3306 with withDatabase false gives a string with server, port,
        /// credentials, charset and SSL mode, but no database.
        /// </summary>
        public static string GetConnectionString(string database, string host, string login, string password, int? port, string sslType, bool withDatabase = true, bool setUtf8Charset = true, string keyPath = null, string certPath = null, string caPath = null, string cipher = null)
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
                ConvertZeroDateTime = true, //converts invalid DateTime  ("0000-00-00 00:00:00") values to DateTime.MinValue
                TreatTinyAsBoolean = false // prevents from casting tinyint(1) as bool
            };
            if (!string.IsNullOrEmpty(key))
            {
                builder.SslKey = key;
            }

            if (!string.IsNullOrEmpty(cert))
            {
                builder.SslCert = cert;
            }
            if (!string.IsNullOrEmpty(ca))
            {
                builder.SslCa = ca;
            }

            if(port.HasValue)
                builder.Port = (uint)port;


            // With withDatabase false the database name is left out, and the connection opens
            // without selecting a database.
            if (withDatabase) builder.Database = database;

            return builder.ToString();
        }

        public virtual ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return TryConnection(tryConnectionParameters.ConnectionStringBuilder);
        }

        /// <summary>
        /// The delegate is called twice, once for the SSL check and once for the connection, so it
        /// must return the same string both times. A MySqlException gets its message from
        /// MySqlExceptionHandler; any other exception keeps its own message.
        /// </summary>
        public static ConnectionResult TryConnection(Func<string> connectionStringBuilder)
        {
            MySqlConnection con;
            try
            {
                var sslProblem = MySqlSSLHelper.CheckSslConfiguration(connectionStringBuilder());
                if (sslProblem != null)
                {
                    return new ConnectionResult(sslProblem, sslProblem.Message);
                }
                con = new MySqlConnection(connectionStringBuilder());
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

        public virtual async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return await TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder, tryConnectionParameters.CancellationToken);
        }

        /// <summary>
        /// Async twin of the static TryConnection. Only OpenAsync receives the cancellation token;
        /// the string building and the SSL check run synchronously before it.
        /// </summary>
        public static async Task<ConnectionResult> TryConnectionAsync(Func<string> connectionStringBuilder, System.Threading.CancellationToken cancellationToken)
        {
            MySqlConnection conn;
            try
            {
                var sslProblem = MySqlSSLHelper.CheckSslConfiguration(connectionStringBuilder());
                if (sslProblem != null)
                {
                    return new ConnectionResult(sslProblem, sslProblem.Message);
                }
                conn = new MySqlConnection(connectionStringBuilder());
                await conn.OpenAsync(cancellationToken);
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
