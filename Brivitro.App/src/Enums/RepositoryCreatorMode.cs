/*
 * Modes for the repository creator; Default is the zero value and UpgradeExisting the alternative.
 */
namespace Brivitro.App.Enums
{
    public enum RepositoryCreatorMode
    {
        Default,
        UpgradeExisting,
    }
}
