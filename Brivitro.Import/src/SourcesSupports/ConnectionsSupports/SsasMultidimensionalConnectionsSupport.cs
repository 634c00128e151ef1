/*
 * Tests, builds connection strings for and closes connections to an Analysis Services server
 * through a Server object. TryConnection connects with the string produced by the caller's builder
 * delegate, then, if a database name is given, confirms that the database exists on the server. On
 * success the connected Server travels inside the ConnectionResult, and CloseConnection later
 * disconnects and disposes it. The async test is not supported and throws NotSupportedException.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Microsoft.AnalysisServices;
using Microsoft.Data.SqlClient;
using System;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class SsasMultidimensionalConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            // Any object that is not a Server, including null, is ignored; otherwise the server is
            // disconnected before it is disposed.
            var server = connection as Server;
            if (!(connection is Server ssasConnection))
                return;
            ssasConnection.Disconnect();
            if (server == null)
                return;
            server.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");
            return GetConnectionString(parameters.Host, parameters.Login, parameters.Password, parameters.AuthenticationType);
        }

        private static string GetConnectionString(string host, string login, string password,
            AuthenticationType.AuthenticationTypeEnum authenticationType)
        {
            SqlConnectionStringBuilder connectionStringBuilder;
            // SqlConnectionStringBuilder is used here only to format the key/value pairs; the
            // Analysis Services keywords it does not know are appended as raw text after its
            // output.
            connectionStringBuilder = new SqlConnectionStringBuilder
            {
                DataSource = host,
                PersistSecurityInfo = true
            };
            // Example: Windows authentication with host "srv" yields the builder text for Data
            // Source and Persist Security Info followed by "; Integrated Security=SSPI;", with no
            // user or password. Unknown enum values fall through to the Password branch.
            switch (authenticationType)
            {
                case AuthenticationType.AuthenticationTypeEnum.NoPassword:
                    return connectionStringBuilder.ToString();
                case AuthenticationType.AuthenticationTypeEnum.Impersonate:
                    connectionStringBuilder.UserID = login;
                    connectionStringBuilder.Password = password;
                    // Credentials are set as for Password, and the impersonation level is appended
                    // as extra text.
                    return connectionStringBuilder + "; Impersonation Level=Impersonate;";
                case AuthenticationType.AuthenticationTypeEnum.WindowsAuthentication:
                    return connectionStringBuilder + "; Integrated Security=SSPI;";
                case AuthenticationType.AuthenticationTypeEnum.Password:
                default:
                    connectionStringBuilder.UserID = login;
                    connectionStringBuilder.Password = password;
                    return connectionStringBuilder.ToString();
            }
        }

        public ConnectionResult TryConnection(TryConnectionParameters parameters)
        {
            try
            {
                Server server = new Server();
                // Connection errors are caught below and returned as failed results with no
                // connection attached.
                server.Connect(parameters.ConnectionStringBuilder.Invoke());

                return CheckIfDatabaseExists(server, parameters.DatabaseName);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            throw new NotSupportedException();
        }

        private ConnectionResult CheckIfDatabaseExists(Server server, string databaseName)
        {
            // The check is skipped when the name is null or empty or the server is not connected,
            // so only a connected server that lacks the named database fails; that failed result
            // does not carry the server.
            if (!string.IsNullOrEmpty(databaseName) && server.Connected && server.Databases.FindByName(databaseName) == null)
            {
                return new(new Exception(), "Unable to connect to database.\r\nCheck database name and try again.");
            }
            // Success carries the connected Server as the connection, for the caller to pass to
            // CloseConnection later.
            return new(null, null, server);
        }
    }
}
