/*
 * Keeps one cancellation source per cache type; Cancel removes the source before cancelling it, so
 * the next token request creates a fresh source while entries tied to the old token are evicted.
 * Cancelling a type with no source does nothing.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using System.Collections.Concurrent;

namespace Brivitro.MemoryCache.Base;
internal class CacheCancellationTokenManager : ICacheCancellationTokenManager
{
    private readonly ConcurrentDictionary<Type, CancellationTokenSource> cancellationTokenSources = new();

    public CancellationToken GetCancellationToken(Type type)
    {
        return cancellationTokenSources.GetOrAdd(type, _ => new()).Token;
    }

    public void Cancel(Type type)
    {
        if (cancellationTokenSources.TryRemove(type, out var cancellationTokenSource))
        {
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
        }
    }
}
