/*
 * Rebuilds the permission caches. Each public method opens its own concurrent unit of work, awaits
 * the rebuild steps one after another on that unit's Permissions, and disposes the unit only after
 * the last step finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.Permissions
{
    /// <summary>
    /// Rebuilds the permission caches, each call on its own concurrent unit of work, so a rebuild
    /// running in the background does not share the main context.
    /// </summary>
    public class RecalculationPermissionsService : IRecalculationPermissionsService
    {
        /// <summary>
        /// Every method asks this factory for a new unit, so no two calls share one.
        /// </summary>
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

        public RecalculationPermissionsService(IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
        {
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
        }

        public async Task RecalculateCacheForAllAsync(CancellationToken cancellationToken = default)
        {
            // The using block disposes the unit after every awaited step has completed, or as soon
            // as a step throws.
            using (var unitOfWork = concurrentUnitOfWorkFactory.Create())
            {
                var permissions = unitOfWork.Value.Permissions;
                // The steps run in sequence. In every method that has it, the combined
                // domains-and-areas-with-ancestors pass comes after the domain and area passes.
                await permissions.RecalculatePermissionCacheForGlobalAsync(cancellationToken);
                await permissions.RecalculatePermissionCacheForDatabasesAsync(cancellationToken);
                await permissions.RecalculatePermissionCacheForDomainsAsync(cancellationToken);
                await permissions.RecalculatePermissionCacheForAreasAsync(cancellationToken);
                await permissions.RecalculatePermissionCacheForDomainsAndAreasWithAncestorsAsync(cancellationToken);
            }
        }

        public async Task RecalculateCacheForDatabasesAsync(CancellationToken cancellationToken = default)
        {
            using (var unitOfWork = concurrentUnitOfWorkFactory.Create())
            {
                // This rebuilds only the database cache and leaves the global, domain and area
                // caches as they are.
                await unitOfWork.Value.Permissions.RecalculatePermissionCacheForDatabasesAsync(cancellationToken);
            }
        }

        public async Task RecalculateCacheForDomainsAndAreasAsync(CancellationToken cancellationToken = default)
        {
            using (var unitOfWork = concurrentUnitOfWorkFactory.Create())
            {
                // This rebuilds domains and areas without the combined pass with ancestors;
                // RecalculateCacheForDomainsAndAreasWithAncestorsAsync adds that pass.
                await unitOfWork.Value.Permissions.RecalculatePermissionCacheForDomainsAsync(cancellationToken);
                await unitOfWork.Value.Permissions.RecalculatePermissionCacheForAreasAsync(cancellationToken);
            }
        }

        public async Task RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken cancellationToken = default)
        {
            using (var unitOfWork = concurrentUnitOfWorkFactory.Create())
            {
                await unitOfWork.Value.Permissions.RecalculatePermissionCacheForDomainsAsync(cancellationToken);
                await unitOfWork.Value.Permissions.RecalculatePermissionCacheForAreasAsync(cancellationToken);
                await unitOfWork.Value.Permissions.RecalculatePermissionCacheForDomainsAndAreasWithAncestorsAsync(cancellationToken);
            }
        }
    }
}
