/*
 * Declares existence checks that return RepositoryExistsStatusEnum for a repository or a named
 * database. Each has a timeout defaulting to 30, and the async form also takes a cancellation
 * token.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services
{
    public interface IRepositoryValidator
    {
        RepositoryExistsStatusEnum CheckIfRepositoryExists(string connectionStringWithDatabase, int timeout = 30);

        RepositoryExistsStatusEnum CheckIfDatabaseExists(string connectionString, string database, int timeout = 30);

        Task<RepositoryExistsStatusEnum> CheckIfDatabaseExistsAsync(string connectionString, string database, CancellationToken cancellationToken, int timeout = 30);
    }
}
