using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.MaterializedCacheRecalculator.Cache;

/// <summary>
/// Per-user cache of the repository permissions; Clear drops every user's entry, as a global
/// permission recalculation needs.
/// </summary>
public interface IRepositoryPermissionsMemoryCache : IParameterizedCache<IPermissionsFull>
{
}
