/*
 * Declares dedicated-user creation returning a nullable DedicatedUser; both optional flags default
 * to true.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Services
{
    public interface IRepositoryUserManager
    {
        Task<DedicatedUser?> CreateDedicatedUser(string connectionString, bool assignDefaultDatabase = true, bool recalculateCache = true);
    }
}
