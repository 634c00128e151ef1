/*
 * Supplies per-type cancellation tokens and cancels them to evict a type's entries.
 */
namespace Brivitro.MemoryCache.Base.Interfaces;
public interface ICacheCancellationTokenManager
{
    CancellationToken GetCancellationToken(Type type);
    void Cancel(Type type);
}
