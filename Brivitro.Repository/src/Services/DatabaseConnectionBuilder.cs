/*
 * Builds the connection for the user requesting an operation. Server, database and certificate
 * trust come from the current connection string, while credentials and authentication method come
 * from the request. The upgrade workflow uses it so that its scripts run under the requester's
 * identity rather than the credentials in the current string.
 */
using Brivitro.Repository.RepositoryAccess;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services;

public class DatabaseConnectionBuilder : IDatabaseConnectionBuilder
{
    public SqlConnectionStringBuilder GetRequestedUserConnection(
        RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType, string login,
        string password, string currentConnectionString)
    {
        var currentConnection = new SqlConnectionStringBuilder(currentConnectionString);
        var connection = new SqlConnectionStringBuilder
        {
            DataSource = currentConnection.DataSource,
            InitialCatalog = currentConnection.InitialCatalog,
            TrustServerCertificate = currentConnection.TrustServerCertificate,
            IntegratedSecurity = repositoryConnectionType ==
                                 RepositoryConnectionTypeEnum.RepositoryConnectionType.WindowsAuthentication
        };

        // Windows authentication carries no login or password. The other types take the given
        // login and password as they are, including null.
        if (!connection.IntegratedSecurity)
        {
            connection.UserID = login;
            connection.Password = password;
            connection.Authentication =
                RepositoryConnectionTypeEnum.GetSqlServerAuthenticationMethod(repositoryConnectionType);
        }

        return connection;
    }
}
