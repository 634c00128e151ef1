/*
 * Builds and tests NetSuite SuiteAnalytics Connect connection strings with the OpenAccess client
 * types. GetConnectionString maps the generic Param1, Param2 and Param3 fields to the server data
 * source, account ID and role ID. It always requests SSL encryption and turns pooling off. The
 * test methods open an OpenAccessConnection and return it on success.
 * GetOpenAccessExceptionMessage shortens OpenAccessException messages, and other exceptions keep
 * their own text.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using NetSuite.SuiteAnalyticsConnect;
using System;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class NetSuiteConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Acts only on an OpenAccessConnection that is not already Closed, and closes it without
        /// disposing it.
        /// </summary>
        public void CloseConnection(object connection)
        {
            OpenAccessConnection con = connection as OpenAccessConnection;
            if (con != null &&
                con.State != System.Data.ConnectionState.Closed)
            {
                con.Close();
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            // The port is required; a null port throws before the builder is created.
            if (!parameters.Port.HasValue)
            {
                throw new ArgumentException("Specified port is not valid.");
            }

            string dataSource = parameters.Param1;
            string accountID = parameters.Param2;
            string roleID = parameters.Param3;

            // CustomProperties joins account and role: Param2 "ACC" and Param3 "3" give
            // "AccountID=ACC;RoleID=3".
            var builder = new OpenAccessConnectionStringBuilder
            {
                Host = parameters.Host,
                Port = parameters.Port.Value,
                ServerDataSource = dataSource,
                UserID = parameters.Login,
                Password = parameters.Password,
                Pooling = false,
                EncryptionMethod = "SSL",
                CustomProperties = $"AccountID={accountID};RoleID={roleID}"
            };

            return builder.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            OpenAccessConnection con;
            try
            {
                con = new OpenAccessConnection(tryConnectionParameters.ConnectionStringBuilder());
                con.Open();
            }
            catch (OpenAccessException ex)
            {
                return new ConnectionResult(ex, GetOpenAccessExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(null, null, con);
        }

        /// <summary>
        /// Same as TryConnection, but opens with the caller's cancellation token.
        /// </summary>
        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            OpenAccessConnection conn;
            try
            {
                conn = new OpenAccessConnection(tryConnectionParameters.ConnectionStringBuilder());
                await conn.OpenAsync(tryConnectionParameters.CancellationToken);
            }
            catch (OpenAccessException ex)
            {
                return new ConnectionResult(ex, GetOpenAccessExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(null, null, conn);
        }

        /// <summary>
        /// A null input yields an empty string, and error code 9535 is replaced by a fixed timeout
        /// message. Otherwise the engine prefix is stripped from the start, and everything from the
        /// last " Error ticket#" onward is cut. For example, "[OpenAccess SDK SQL Engine]Bad login
        /// Error ticket#..." becomes "Bad login".
        /// </summary>
        private string GetOpenAccessExceptionMessage(OpenAccessException openAccessException)
        {
            if (openAccessException == null)
            {
                return string.Empty;
            }

            string message = openAccessException.Message;

            if (openAccessException.ErrorCode == 9535)
            {
                return "Connection timeout. Check your network settings or connection data.";
            }

            string beginning = "[OpenAccess SDK SQL Engine]";
            if (message.StartsWith(beginning))
            {
                message = message.Substring(beginning.Length);
            }

            string ending = " Error ticket#";
            if (message.Contains(ending))
            {
                message = message.Substring(0, message.LastIndexOf(ending));
            }

            return message;
        }
    }
}
