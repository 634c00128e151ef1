using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.App.DataRepository
{
    /// <summary>
    /// Do not hold on to DbContext for long. After Configure, Reconnect or UseTemporaryContext it
    /// may be a different instance, and after Reconnect the old one is disposed.
    /// </summary>
    public interface IRepositoryDbContextManager
    {
        /// <summary>
        /// Repository DB context.
        /// </summary>
        public RepositoryDbContext DbContext { get; }
        /// <summary>
        /// Create new instance of <see cref="RepositoryDbContext"> class, hide old instance.
        /// </summary>
        public bool Configure(string connectionString);
        /// <summary>
        /// Create new instance of <see cref="RepositoryDbContext"> class and dispose old.
        /// </summary>
        public bool Reconnect(string newConnectionString);
        /// <summary>
        /// Use temporary DB context instance of <see cref="RepositoryDbContext"> class and restore
        /// previous instance of <see cref="RepositoryDbContext"> class after finish.
        /// </summary>
        public bool UseTemporaryContext(string connectionString);
    }
}
