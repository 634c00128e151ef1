/*
 * Builds SQL Server connection strings from stored connection parameters and opens test
 * connections with them. GetConnectionString(parameters) reads the connection mode from Param1 and
 * hands everything to the static overload, which fills a SqlConnectionStringBuilder. TryConnection
 * and TryConnectionAsync call the supplied string factory and open a connection. Any failure is
 * folded into a ConnectionResult instead of being thrown. On success the open connection travels
 * back in the result, and CloseConnection is the member here that closes and disposes it.
 */
using Brivitro.Import.Helpers.SqlServer;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    /// <summary>
    /// Builds and tests Microsoft.Data.SqlClient connections; the virtual members let derived
    /// sources (such as the Hive Metastore on SQL Server) add their own checks.
    /// </summary>
    public class SqlServerConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Takes the connection as object, as held in a ConnectionResult; anything that is not a
        /// SqlConnection is ignored.
        /// </summary>
        public void CloseConnection(object connection)
        {
            // A connection already in the Closed state is neither closed again nor disposed.
            if (connection is SqlConnection sqlConnection && sqlConnection.State != System.Data.ConnectionState.Closed)
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        public virtual string GetConnectionString(ConnectionStringParameters parameters)
        {
            // A missing parameters object raises ArgumentException, not ArgumentNullException.
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            // Param1 carries the connection mode, as stored by the SQL Server connector controls.
            var connectionMode = SqlServerConnectionModeEnum.StringToTypeOrDefault(parameters.Param1);
            // Only the fields passed here reach the builder, and withDatabase comes from the
            // parameters rather than the overload's default of true.
            return GetConnectionString(parameters.ApplicationName, parameters.Database, parameters.Host, parameters.Login, parameters.Password, parameters.Port,
                parameters.AuthenticationType, connectionMode, parameters.WithPooling, parameters.WithDatabase);
        }

        /// <summary>
        /// A port, when given, is appended to the host as "host,port". Windows authentication uses
        /// integrated security; the Azure AD kinds set the matching authentication method; any
        /// other kind signs in with the login and password.
        /// </summary>
        public static string GetConnectionString(string applicationName, string database, string host, string login, string password, int? port,
            AuthenticationTypeEnum authenticationType, SqlServerConnectionModeEnum.SqlServerConnectionMode connectionMode, bool withPooling, bool withDatabase = true)
        {
            // ConnectTimeout comes from ConnectionTimeoutStrategy. ApplicationIntent is ReadOnly
            // only for the ReadOnly mode and ReadWrite for every other mode. For example, host
            // "db01" with port 5000 gives the data source "db01,5000", and a null application name
            // becomes an empty string.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = port.HasValue ? $"{host},{port.Value}" : host,
                ApplicationName = applicationName ?? string.Empty,
                Pooling = withPooling,
                ConnectTimeout = ConnectionTimeoutStrategy.GetConnectionTimeout(),
                ApplicationIntent = connectionMode == SqlServerConnectionModeEnum.SqlServerConnectionMode.ReadOnly
                    ? ApplicationIntent.ReadOnly
                    : ApplicationIntent.ReadWrite
            };

            // With withDatabase false, or an empty name, no initial catalog is set and the server
            // opens the login's default database.
            if (withDatabase && !string.IsNullOrEmpty(database))
            {
                builder.InitialCatalog = database;
            }

            switch (authenticationType)
            {
                // Both Windows values map to integrated security, so no user ID or password is
                // written.
                case AuthenticationTypeEnum.Windows:
                case AuthenticationTypeEnum.WindowsAuthentication:
                    builder.IntegratedSecurity = true;
                    break;
                // Integrated Azure AD sign-in carries no credentials in the string.
                case AuthenticationTypeEnum.AzureADIntegrated:
                    builder.Authentication = SqlAuthenticationMethod.ActiveDirectoryIntegrated;
                    break;
                case AuthenticationTypeEnum.AzureADPassword:
                    builder.Authentication = SqlAuthenticationMethod.ActiveDirectoryPassword;
                    builder.UserID = login;
                    builder.Password = password;
                    break;
                // Covers SQLServerAuthentication and any other value not listed above.
                default:
                    builder.UserID = login;
                    builder.Password = password;
                    break;
            }

            return builder.ToString();
        }

        public virtual ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return TryConnection(tryConnectionParameters.ConnectionStringBuilder);
        }

        /// <summary>
        /// The connection string is produced inside the try, so an exception from the factory
        /// itself also comes back as a failed result.
        /// </summary>
        public static ConnectionResult TryConnection(Func<string> connectionStringBuilder)
        {
            SqlConnection connection;
            try
            {
                connection = new SqlConnection(connectionStringBuilder());
                connection.Open();
            }
            catch (SqlException ex)
            {
                // SQL Server errors get their message through SqlServerExceptionHandler; any other
                // exception keeps its own message.
                return new ConnectionResult(ex, SqlServerExceptionHandler.GetExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            // Success carries no exception or message, only the opened connection.
            return new ConnectionResult(null, null, connection);
        }

        public virtual async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return await TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder, tryConnectionParameters.CancellationToken);
        }

        /// <summary>
        /// Same steps as TryConnection, with a cancellable open; a cancellation exception lands in
        /// the general catch and returns as a failed result.
        /// </summary>
        public static async Task<ConnectionResult> TryConnectionAsync(Func<string> connectionStringBuilder, CancellationToken cancellationToken)
        {
            SqlConnection connection;
            try
            {
                connection = new SqlConnection(connectionStringBuilder());
                await connection.OpenAsync(cancellationToken);
            }
            catch (SqlException ex)
            {
                return new ConnectionResult(ex, SqlServerExceptionHandler.GetExceptionMessage(ex));
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }

            return new ConnectionResult(null, null, connection);
        }
    }
}
