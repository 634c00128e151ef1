/*
 * Caches one value per caller key for each concrete subclass, formatting the key into the
 * subclass's key pattern. Each entry carries the type's current cancellation token, so Clear,
 * which also runs on a version mismatch, evicts every key at once. Misses are filled under one
 * per-type semaphore with a lookup before and after taking it, so fills for different keys also
 * wait on each other.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base;
public abstract class ParameterizedCache<T> : IParameterizedCache<T>
{
    private readonly SemaphoreSlim semaphore;
    private readonly Type cacheType;
    private readonly ICacheStorage cacheStorage;
    private readonly ICacheVersionManager cacheVersionManager;
    private readonly ICacheCancellationTokenManager cacheCancellationTokenManager;

    /// <summary>
    /// Built fresh on each use so new entries pick up the type's current token after a Clear on
    /// any instance; entries stored earlier keep the old, now cancelled, token and are evicted.
    /// </summary>
    private MemoryCacheEntryOptions CacheOptions => new()
    {
        AbsoluteExpirationRelativeToNow = Expiration,
        ExpirationTokens = { new CancellationChangeToken(cacheCancellationTokenManager.GetCancellationToken(cacheType)) }
    };

    protected abstract string CacheKey { get; }
    protected abstract TimeSpan Expiration { get; }

    protected ParameterizedCache
    (
        ICacheStorage cacheStorage,
        ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager,
        ICacheCancellationTokenManager cacheCancellationTokenManager
    )
    {
        this.cacheStorage = cacheStorage;
        this.cacheVersionManager = cacheVersionManager;
        this.cacheCancellationTokenManager = cacheCancellationTokenManager;

        // Using the runtime subclass type means all instances of one subclass share the semaphore,
        // version and cancellation token.
        cacheType = GetType();
        semaphore = cacheSemaphoreManager.GetSemaphore(cacheType);
    }

    public T GetOrCreate(object key, Func<T> factory)
    {
        // Versions are kept per type, not per key, so a change clears every key; the first call,
        // with no version stored, clears too.
        if (IsRefreshNeededAsync().GetAwaiter().GetResult())
        {
            Clear();
        }

        var cacheKey = GetCacheKey(key);

        if (cacheStorage.TryGetValue<T>(cacheKey, out var value))
        {
            return value;
        }

        semaphore.Wait();

        try
        {
            if (cacheStorage.TryGetValue<T>(cacheKey, out value))
            {
                return value;
            }

            value = factory();

            cacheStorage.Set(cacheKey, value, CacheOptions);
            // Recording the version after the fill stops the next call from clearing again.
            cacheVersionManager.SetVersion(cacheType, GetCurrentVersionAsync().GetAwaiter().GetResult());

            return value;
        }
        finally
        {
            semaphore.Release();
        }
    }

    public async Task<T> GetOrCreateAsync(object key, Func<Task<T>> factory, CancellationToken cancellationToken = default)
    {
        if (await IsRefreshNeededAsync())
        {
            Clear();
        }

        var cacheKey = GetCacheKey(key);

        if (cacheStorage.TryGetValue<T>(cacheKey, out var value))
        {
            return value;
        }

        // A cancelled wait throws before the try, so Release runs only for a held semaphore.
        await semaphore.WaitAsync(cancellationToken);

        try
        {
            if (cacheStorage.TryGetValue<T>(cacheKey, out value))
            {
                return value;
            }

            value = await factory();

            cacheStorage.Set(cacheKey, value, CacheOptions);
            cacheVersionManager.SetVersion(cacheType, await GetCurrentVersionAsync());

            return value;
        }
        finally
        {
            semaphore.Release();
        }
    }

    public bool TryGetValue(object key, out T value)
    {
        return cacheStorage.TryGetValue(GetCacheKey(key), out value);
    }

    public void Set(object key, T value)
    {
        cacheStorage.Set(GetCacheKey(key), value, CacheOptions);
        cacheVersionManager.SetVersion(cacheType, GetCurrentVersionAsync().GetAwaiter().GetResult());
    }

    public void Remove(object key)
    {
        // Removes only this key; the type's token and version are unchanged.
        cacheStorage.Remove(GetCacheKey(key));
    }

    public void Clear()
    {
        // Removes nothing directly: cancelling the type's token evicts every entry created with
        // it, in this and every other instance of the subclass.
        cacheCancellationTokenManager.Cancel(cacheType);
    }

    /// <summary>
    /// For example, CacheKey "item-{0}" and key 42 give "item-42"; a pattern without {0} maps every
    /// key to the same entry.
    /// </summary>
    protected virtual string GetCacheKey(object key) => string.Format(CacheKey, key);

    /// <summary>
    /// Defaults to a boxed 0, which equals itself, so once a fill or Set has recorded it the
    /// version never forces a clear.
    /// </summary>
    protected virtual Task<object?> GetCurrentVersionAsync() => Task.FromResult<object?>(0);

    private async Task<bool> IsRefreshNeededAsync()
    {
        var currentVersion = await GetCurrentVersionAsync();
        var cachedVersion = cacheVersionManager.GetVersion(cacheType);

        return cachedVersion == null || !cachedVersion.Equals(currentVersion);
    }
}
