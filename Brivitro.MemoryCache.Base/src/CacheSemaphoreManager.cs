/*
 * Hands out one single-slot semaphore per type, created on first request, so callers passing the
 * same type run their factories one at a time.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using System.Collections.Concurrent;

namespace Brivitro.MemoryCache.Base;
internal class CacheSemaphoreManager : ICacheSemaphoreManager
{
    private readonly ConcurrentDictionary<Type, SemaphoreSlim> semaphores = new();

    public SemaphoreSlim GetSemaphore(Type type)
    {
        return semaphores.GetOrAdd(type, _ => new(1, 1));
    }
}
