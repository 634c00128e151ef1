/*
 * Declares the permissions repository over Permissions, adding a lookup by database id and object
 * type. It also has five asynchronous recalculations of a permission cache, one per scope: areas,
 * databases, domains with areas and ancestors, domains, and global. Each takes a cancellation
 * token, and the interface sets no order among them.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IPermissionsRepository : IRepository<Permissions>
    {
        List<Permissions> GetByDatabaseIdAndObjectType(int databaseId, SharedObjectTypeEnum.ObjectType type);
        Task RecalculatePermissionCacheForAreasAsync(CancellationToken cancellationToken);
        Task RecalculatePermissionCacheForDatabasesAsync(CancellationToken cancellationToken);
        Task RecalculatePermissionCacheForDomainsAndAreasWithAncestorsAsync(CancellationToken cancellationToken);
        Task RecalculatePermissionCacheForDomainsAsync(CancellationToken cancellationToken);
        Task RecalculatePermissionCacheForGlobalAsync(CancellationToken cancellationToken);
    }
}
