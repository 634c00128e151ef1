namespace Brivitro.Shared.RecentProjectsLibrary
{
    /// <summary>
    /// A repository the user opened before.
    /// </summary>
    public class RecentProject
    {
        public RepositoryType Type { get; set; }

        /// <summary>
        /// Server instance of a server repository, or the path of a file repository.
        /// </summary>
        public string Server { get; set; }

        public string Database { get; set; }

        /// <summary>
        /// The repository's name as the menus show it: the database, or the server when no
        /// database is known.
        /// </summary>
        public string DisplayNameShort => string.IsNullOrEmpty(Database) ? Server : Database;
    }
}
