/*
 * In-memory cache of IPermissionsFull values whose behaviour lives in ParameterizedCache. This
 * class sets only the key template and a one-day expiration. Permission recalculation clears it
 * whenever the global script list is built.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.MaterializedCacheRecalculator.Cache;

public class RepositoryPermissionsMemoryCache : ParameterizedCache<IPermissionsFull>, IRepositoryPermissionsMemoryCache
{
    /// <summary>
    /// Template with one {0} placeholder, consumed by the base class.
    /// </summary>
    protected override string CacheKey => "User_{0}_RepositoryPermissions";
    protected override TimeSpan Expiration => TimeSpan.FromDays(1);

    public RepositoryPermissionsMemoryCache(
        ICacheStorage cacheStorage,
        ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager,
        ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager, cacheCancellationTokenManager)
    {
    }
}
