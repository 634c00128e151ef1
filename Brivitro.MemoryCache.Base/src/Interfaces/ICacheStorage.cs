/*
 * Storage used by the caches; ClearAll is the only public member, while read, write and remove are
 * declared internal.
 */
using Microsoft.Extensions.Caching.Memory;

namespace Brivitro.MemoryCache.Base.Interfaces;
public interface ICacheStorage
{
    internal void Set<T>(string cacheKey, T value, MemoryCacheEntryOptions options);
    internal bool TryGetValue<T>(string cacheKey, out T value);
    internal void Remove(string cacheKey);
    void ClearAll();
}
