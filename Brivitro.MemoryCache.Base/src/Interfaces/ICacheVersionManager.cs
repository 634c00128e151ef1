/*
 * Reads and records the current data version of each cache type.
 */
namespace Brivitro.MemoryCache.Base.Interfaces;
public interface ICacheVersionManager
{
    object? GetVersion(Type type);
    void SetVersion(Type type, object version);
}
