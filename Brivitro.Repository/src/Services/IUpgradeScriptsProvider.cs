/*
 * Declares mapping one RepositoryVersion to its list of upgrade script strings.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services
{
    public interface IUpgradeScriptsProvider
    {
        IList<string> GetUpgradeFileScripts(RepositoryVersion version);
    }
}
