/*
 * Declares one asynchronous repository-creation call; sample data, settings update and cache
 * recalculation default on, dedicated user off.
 */
using Brivitro.Repository.RepositoryAccess;

namespace Brivitro.Repository.Interfaces
{
    public interface IRepositoryManagementService
    {
        Task CreateRepository(RepositoryConnection repository, bool createDedicatedUser = false, string connectionString = null, string? appSettingsPath = null, bool createSampleData = true, bool updateAppSettings = true, bool recalculateCache = true);
    }
}
