/*
 * Supplies the semaphore that serializes cache fills for one type.
 */
namespace Brivitro.MemoryCache.Base.Interfaces;
public interface ICacheSemaphoreManager
{
    SemaphoreSlim GetSemaphore(Type type);
}
