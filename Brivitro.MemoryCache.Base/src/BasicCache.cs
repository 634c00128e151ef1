/*
 * Holds one value per concrete subclass in a memory cache, under the subclass's key and lifetime,
 * building it with a caller's factory on a miss. Each get-or-create first compares the subclass's
 * reported version with the one recorded for its runtime type and drops the entry on a mismatch. A
 * lookup without the lock, then a per-type semaphore and a second lookup, keep concurrent misses
 * from running the factory twice.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Caching.Memory;

namespace Brivitro.MemoryCache.Base;
public abstract class BasicCache<T> : IBasicCache<T>
{
    private readonly Type cacheType;
    private readonly ICacheStorage cacheStorage;
    private readonly SemaphoreSlim semaphore;
    private readonly ICacheVersionManager cacheVersionManager;

    private MemoryCacheEntryOptions CacheOptions => new()
    {
        AbsoluteExpirationRelativeToNow = Expiration
    };

    protected abstract string CacheKey { get; }
    protected abstract TimeSpan Expiration { get; }

    protected BasicCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager)
    {
        // The runtime subclass type keys the shared semaphore and version record, so all instances
        // of one subclass share both.
        cacheType = GetType();

        this.cacheStorage = cacheStorage;
        this.cacheVersionManager = cacheVersionManager;

        this.semaphore = cacheSemaphoreManager.GetSemaphore(cacheType);
    }

    public T GetOrCreate(Func<T> factory)
    {
        // With no version recorded yet this removes an entry that may not exist; once a fill or
        // Set has stored the default 0, later checks find it equal and nothing is removed.
        if (IsRefreshNeededAsync().GetAwaiter().GetResult())
        {
            Remove();
        }

        if (cacheStorage.TryGetValue<T>(CacheKey, out var value))
        {
            return value;
        }

        semaphore.Wait();

        try
        {
            // Another caller may have filled the entry while this one waited.
            if (cacheStorage.TryGetValue<T>(CacheKey, out value))
            {
                return value;
            }

            value = factory();

            cacheStorage.Set(CacheKey, value, CacheOptions);
            // Recording the version makes the next refresh check pass until the subclass reports a
            // different value.
            cacheVersionManager.SetVersion(cacheType, GetCurrentVersionAsync().GetAwaiter().GetResult());

            return value;
        }
        finally
        {
            semaphore.Release();
        }
    }

    public bool TryGetValue(out T value) => cacheStorage.TryGetValue(CacheKey, out value);

    public async Task<T> GetOrCreateAsync(Func<Task<T>> factory, CancellationToken cancellationToken = default)
    {
        if (await IsRefreshNeededAsync())
        {
            Remove();
        }

        if (cacheStorage.TryGetValue<T>(CacheKey, out var value))
        {
            return value;
        }

        // A cancelled wait throws before the try, so Release is never called for a semaphore that
        // was not taken.
        await semaphore.WaitAsync(cancellationToken);

        try
        {
            if (cacheStorage.TryGetValue<T>(CacheKey, out value))
            {
                return value;
            }

            value = await factory();

            cacheStorage.Set(CacheKey, value, CacheOptions);
            cacheVersionManager.SetVersion(cacheType, await GetCurrentVersionAsync());

            return value;
        }
        finally
        {
            semaphore.Release();
        }
    }

    public void Set(T value)
    {
        cacheStorage.Set(CacheKey, value, CacheOptions);
        cacheVersionManager.SetVersion(cacheType, GetCurrentVersionAsync().GetAwaiter().GetResult());
    }

    public void Remove()
    {
        cacheStorage.Remove(CacheKey);
    }

    private async Task<bool> IsRefreshNeededAsync()
    {
        var currentVersion = await GetCurrentVersionAsync();
        var cachedVersion = cacheVersionManager.GetVersion(cacheType);

        return cachedVersion == null || !cachedVersion.Equals(currentVersion);
    }

    protected virtual Task<object?> GetCurrentVersionAsync() => Task.FromResult<object?>(0);
}
