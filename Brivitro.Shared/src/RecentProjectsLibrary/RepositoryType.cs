namespace Brivitro.Shared.RecentProjectsLibrary
{
    /// <summary>
    /// Where a recent repository lives: a server database or a (no longer supported) file.
    /// </summary>
    public enum RepositoryType
    {
        Server,
        File
    }
}
