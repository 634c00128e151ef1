/*
 * Decides whether one available version's scripts must run, given the application, current
 * repository and creation versions and a force flag.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services
{
    public class UpgradeValidator : IUpgradeValidator
    {
        public bool IsUpgradeRequired(RepositoryVersion upgradesVersion, RepositoryVersion repoVersion, Version appVersion, RepositoryVersion repoCreationVersion, bool forceRepoUpgrade)
        {
            if (upgradesVersion.IsGreaterThan(appVersion))
            {
                return false;
            }

            if (upgradesVersion.IsLowerThan(repoVersion))
            {
                return false;
            }

            if (upgradesVersion.IsGreaterThan(repoVersion))
            {
                return true;
            }

            // At this point the version is neither lower nor greater than the repository version.
            // It reruns while the repository is not stable or, when forced, if it is newer than
            // the creation version.
            if (!repoVersion.IsStable)
            {
                return true;
            }

            if (forceRepoUpgrade && upgradesVersion.IsGreaterThan(repoCreationVersion))
            {
                return true;
            }

            return false;
        }
    }
}
