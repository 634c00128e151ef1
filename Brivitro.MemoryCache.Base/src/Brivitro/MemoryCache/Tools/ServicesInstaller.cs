/*
 * Registers the memory cache and the storage, version, semaphore and token managers as singletons,
 * so cache instances resolved from the container share one set of per-type locks, versions and
 * tokens.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.MemoryCache.Tools;
public static class ServicesInstaller
{
    public static void AddInMemoryCache(this IServiceCollection services)
    {
        services.AddMemoryCache();
        services.AddSingleton<ICacheStorage, CacheStorage>();
        services.AddSingleton<ICacheVersionManager, CacheVersionManager>();
        services.AddSingleton<ICacheSemaphoreManager, CacheSemaphoreManager>();
        services.AddSingleton<ICacheCancellationTokenManager, CacheCancellationTokenManager>();
    }
}
