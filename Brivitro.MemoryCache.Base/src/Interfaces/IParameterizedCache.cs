/*
 * Contract for a cache holding one value per caller key, plus a Clear that drops every key's entry
 * at once.
 */
namespace Brivitro.MemoryCache.Base.Interfaces;
public interface IParameterizedCache<T>
{
    T GetOrCreate(object key, Func<T> factory);
    Task<T> GetOrCreateAsync(object key, Func<Task<T>> factory, CancellationToken cancellationToken = default);
    bool TryGetValue(object key, out T value);
    void Set(object key, T value);
    void Remove(object key);
    void Clear();
}
