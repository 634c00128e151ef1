/*
 * Declares one yes-or-no decision from three RepositoryVersion values, the application Version and
 * a force flag.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services;

public interface IUpgradeValidator
{
    bool IsUpgradeRequired(
        RepositoryVersion upgradesVersion,
        RepositoryVersion repoVersion,
        Version appVersion,
        RepositoryVersion repoCreationVersion,
        bool forceRepoUpgrade);
}
