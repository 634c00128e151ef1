using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services;

public interface IUpgradesProvider
{
    /// <summary>
    /// Returns list of repository upgrades which needs to be performed in order to update repository to match current application version.
    /// </summary>
    /// <param name="connectionString">Connection string to the repository.</param>
    /// <param name="forceRepoUpgrade">If true the repository will be upgraded given the current settings even if regular upgrade check reports no upgrade required. USE IT WITH CAUTION</param>
    Task<IList<RepositoryVersion>> ListPendingUpgrades(string connectionString, bool forceRepoUpgrade = false);
}
