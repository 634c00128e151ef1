/*
 * Declares version lookups: two asynchronous reads of the current and lowest RepositoryVersion
 * through a connection string, and three synchronous lists taking no connection.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Interfaces
{
    public interface IRepositoryVersionProvider
    {
        Task<RepositoryVersion> GetCurrent(string connectionString);

        Task<RepositoryVersion> GetLowest(string connectionString);

        IList<RepositoryVersion> ListRepositoryAllVersions();

        IList<RepositoryVersion> ListRepositoryUpgradeVersions();

        IList<RepositoryVersion> ListRepositoryPatchUpgradeVersions();
    }
}
