/*
 * Declares one asynchronous upgrade taking connection type, credentials and connection string;
 * forceRepoUpgrade defaults to false.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services
{
    public interface IRepositoryUpgradeService
    {
        Task UpgradeRepository(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
            string login, string password, string connectionString, bool forceRepoUpgrade = false);
    }
}
