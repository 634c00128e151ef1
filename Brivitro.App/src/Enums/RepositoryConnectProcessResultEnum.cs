/*
 * Outcomes of a repository connect process: success, failure, or a needed repository upgrade.
 */
namespace Brivitro.App.Enums
{
    public enum RepositoryConnectProcessResultEnum
    {
        Success,
        Failed,
        UpgradeRepositoryNeeded,
    }
}
