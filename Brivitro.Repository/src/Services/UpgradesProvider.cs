/*
 * Builds the ordered list of versions whose scripts still have to run against a database. It reads
 * the database's current and lowest versions once, tests every embedded version with the
 * validator, and returns the accepted ones oldest first.
 */
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using System.Reflection;

namespace Brivitro.Repository.Services
{
    public class UpgradesProvider : IUpgradesProvider
    {
        private readonly IRepositoryVersionProvider repositoryVersionProvider;
        private readonly IUpgradeValidator upgradeValidator;
        public UpgradesProvider(IRepositoryVersionProvider repositoryVersionProvider, IUpgradeValidator upgradeValidator)
        {
            this.repositoryVersionProvider = repositoryVersionProvider;
            this.upgradeValidator = upgradeValidator;
        }

        public async Task<IList<RepositoryVersion>> ListPendingUpgrades(string connectionString, bool forceRepoUpgrade = false)
        {
            List<RepositoryVersion> upgrades = new List<RepositoryVersion>();

            // The application version is taken from the assembly that contains this class.
            var appVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var currentRepoVersion = await repositoryVersionProvider.GetCurrent(connectionString);
            var repoCreationVersion = await repositoryVersionProvider.GetLowest(connectionString);

            foreach (RepositoryVersion repoVersion in repositoryVersionProvider.ListRepositoryAllVersions())
            {
                if (upgradeValidator.IsUpgradeRequired(repoVersion, currentRepoVersion, appVersion, repoCreationVersion, forceRepoUpgrade))
                {
                    // A version already in the list is skipped, so each version appears at most
                    // once.
                    if (!upgrades.Any(version => version.Equals(repoVersion)))
                        upgrades.Add(repoVersion);
                }
            }

            // ListRepositoryAllVersions returns versions newest first, so reversing the list puts
            // them in oldest-first order for applying.
            upgrades.Reverse();
            return upgrades;
        }
    }
}
