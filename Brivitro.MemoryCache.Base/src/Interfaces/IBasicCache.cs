/*
 * Contract for a cache holding one value, with get-or-create, set, lookup and removal.
 */
namespace Brivitro.MemoryCache.Base.Interfaces;
public interface IBasicCache<T>
{
    T GetOrCreate(Func<T> factory);
    Task<T> GetOrCreateAsync(Func<Task<T>> factory, CancellationToken cancellationToken = default);
    bool TryGetValue(out T value);
    void Set(T value);
    void Remove();
}
