/*
 * Declares one method that builds a SqlConnectionStringBuilder from a connection type, login,
 * password and the current connection string; the mutable builder is returned.
 */
using Brivitro.Repository.RepositoryAccess;
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services
{
    public interface IDatabaseConnectionBuilder
    {
        SqlConnectionStringBuilder
            GetRequestedUserConnection(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
                        string login, string password,
                        string currentConnectionString);
    }
}
