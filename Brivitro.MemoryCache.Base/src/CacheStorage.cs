/*
 * Wraps IMemoryCache for the cache classes and adds a clear of the whole cache.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Caching.Memory;

namespace Brivitro.MemoryCache.Base;
internal class CacheStorage : ICacheStorage
{
    protected readonly IMemoryCache memoryCache;

    public CacheStorage(IMemoryCache memoryCache)
    {
        this.memoryCache = memoryCache;
    }

    public void Remove(string cacheKey)
    {
        memoryCache.Remove(cacheKey);
    }

    /// <summary>
    /// Expects the injected IMemoryCache to be the concrete MemoryCache that AddMemoryCache
    /// registers; it empties every entry, whichever cache stored it.
    /// </summary>
    public void ClearAll()
    {
        (memoryCache as Microsoft.Extensions.Caching.Memory.MemoryCache)!.Clear();
    }

    public bool TryGetValue<T>(string cacheKey, out T value)
    {
        // A stored null, or a value not of type T, counts as a miss, so a factory that returns
        // null runs again on each call.
        if (memoryCache.TryGetValue(cacheKey, out T val) && val is not null)
        {
            value = val;
            return true;
        }

        value = default!;
        return false;
    }

    public void Set<T>(string cacheKey, T value, MemoryCacheEntryOptions options)
    {
        memoryCache.Set(cacheKey, value, options);
    }
}
