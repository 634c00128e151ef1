/*
 * Four async cache recalculations over different scopes (all, databases, domains and areas, and
 * those with ancestors), each cancellable through its CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Permissions
{
    public interface IRecalculationPermissionsService
    {
        Task RecalculateCacheForAllAsync(CancellationToken cancellationToken);
        Task RecalculateCacheForDatabasesAsync(CancellationToken cancellationToken);
        Task RecalculateCacheForDomainsAndAreasAsync(CancellationToken cancellationToken);
        Task RecalculateCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken cancellationToken);
    }
}
