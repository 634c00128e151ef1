/*
 * Records the last version each cache type stored, compared with Equals by the caches; an unseen
 * type reads back as null, which the caches treat as needing a refresh.
 */
using System.Collections.Concurrent;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.MemoryCache.Base;
internal class CacheVersionManager : ICacheVersionManager
{
    private readonly ConcurrentDictionary<Type, object> cacheVersions = new();

    public object? GetVersion(Type type)
    {
        if (!cacheVersions.TryGetValue(type, out var version))
        {
            return null;
        }

        return version;
    }

    public void SetVersion(Type type, object version)
    {
        cacheVersions[type] = version;
    }
}
