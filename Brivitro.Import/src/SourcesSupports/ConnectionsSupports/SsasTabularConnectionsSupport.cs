/*
 * Builds connection strings for a tabular Analysis Services server and tests them by connecting a
 * Server object. TryConnection calls the caller's connection string delegate, connects, and then
 * passes the open server to CheckIfDatabaseExists. On success the server is returned inside the
 * result, and CloseConnection later disconnects and disposes that same object. Exceptions raised
 * while connecting are caught and returned as failed results rather than thrown.
 */
using Microsoft.AnalysisServices;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    /// <summary>
    /// Connects to a tabular server and checks the database named by the row the connection string
    /// delegate belongs to.
    /// </summary>
    public class SsasTabularConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// A null or non-Server argument returns with no action; otherwise the server is
        /// disconnected first and then disposed.
        /// </summary>
        public void CloseConnection(object connection)
        {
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
            // A null parameters object throws ArgumentException rather than ArgumentNullException.
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");
            return GetConnectionString(parameters.Host, parameters.Login, parameters.Password, parameters.AuthenticationType);
        }

        private static string GetConnectionString(string host, string login, string password,
            AuthenticationType.AuthenticationTypeEnum authenticationType)
        {
            SqlConnectionStringBuilder connectionStringBuilder;
            // DataSource and Persist Security Info=True are written into the output of every
            // authentication branch.
            connectionStringBuilder = new SqlConnectionStringBuilder
            {
                DataSource = host,
                PersistSecurityInfo = true
            };
            // An authentication value not listed here takes the default branch and is treated like
            // Password, with both login and password set.
            switch (authenticationType)
            {
                case AuthenticationType.AuthenticationTypeEnum.NoPassword:
                    return connectionStringBuilder.ToString();
                case AuthenticationType.AuthenticationTypeEnum.Impersonate:
                    connectionStringBuilder.UserID = login;
                    connectionStringBuilder.Password = password;
                    // Impersonation Level is not a builder property, so it is appended as raw text
                    // after the builder output.
                    return connectionStringBuilder + "; Impersonation Level=Impersonate;";
                case AuthenticationType.AuthenticationTypeEnum.WindowsAuthentication:
                    // Windows authentication leaves UserID and Password unset and adds Integrated
                    // Security=SSPI as raw text.
                    return connectionStringBuilder + "; Integrated Security=SSPI;";
                case AuthenticationType.AuthenticationTypeEnum.Password:
                default:
                    connectionStringBuilder.UserID = login;
                    connectionStringBuilder.Password = password;
                    return connectionStringBuilder.ToString();
            }
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                Server server = new Server();
                // The delegate is invoked here, and its string goes straight to Server.Connect; a
                // bad host or bad credentials throw into the catch below.
                server.Connect(tryConnectionParameters.ConnectionStringBuilder.Invoke());

                // The database name is taken from the delegate's target object, not from a name in
                // the parameters.
                return CheckIfDatabaseExists(server, tryConnectionParameters.ConnectionStringBuilder);
            }
            catch (Exception ex)
            {
                // A failed connect returns the exception and its message, with no server attached.
                return new ConnectionResult(ex, ex.Message);
            }
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // Runs synchronously; the returned task is already completed.
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }

        private ConnectionResult CheckIfDatabaseExists(Server server, Func<string> connectionStringBuilder)
        {
            
            // The check runs only when the delegate is an instance method of an
            // IImportDatabaseRow; a static method, whose Target is null, or a delegate bound to
            // another object skips it.
            if (connectionStringBuilder?.Target is IImportDatabaseRow databaseRecord 
                && !string.IsNullOrEmpty(databaseRecord.Name) 
                && server.Connected 
                && server.Databases.FindByName(databaseRecord.Name) == null)
            {
                // The failure carries a new empty Exception and a fixed message, and the connected
                // server is not included in the result.
                return new(new Exception(), "Unable to connect to database.\r\nCheck database name and try again.");
            }
            // This success result also covers a skipped check; it hands the server over as the
            // connection that CloseConnection expects.
            return new(null, null, server);
        }
    }
}
