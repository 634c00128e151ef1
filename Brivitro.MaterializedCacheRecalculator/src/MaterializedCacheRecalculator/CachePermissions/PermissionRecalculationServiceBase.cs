/*
 * Turns a permission object type into the ordered list of SQL scripts that rebuild its cached
 * permissions. Both the EF and SqlClient services use it and differ only in how they execute the
 * list. Building the global list also clears the singleton permissions memory cache as a side
 * effect.
 */
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.PermissionsRecalculator;
using Brivitro.Shared.Enums;

namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

public abstract class PermissionRecalculationServiceBase
{
    private readonly IRepositoryPermissionsMemoryCache _repositoryPermissionsMemoryCache;

    protected PermissionRecalculationServiceBase(IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache)
    {
        _repositoryPermissionsMemoryCache = repositoryPermissionsMemoryCache;
    }

    /// <returns> List of scripts to execute </returns>
    protected string[] RecalculateTask(string permissionObjectType)
    {
        // Dictionary strings are checked first, and only other values reach the enum conversion.
        // For example, "REPORTING" yields the single database script and "REPOSITORY" yields the
        // global one.
        switch (permissionObjectType)
        {
            case PermissionDictionaryValues.PERMISSION_REPORTING:
                return RecalculateDatabases();
            case PermissionDictionaryValues.PERMISSION_REPOSITORY:
                return RecalculateGlobal();
        }

        // Domain gives the domain, area and database scripts, and Area gives area and database.
        // Unmatched types give an empty list, so callers run nothing.
        return SharedObjectTypeEnum.StringToType(permissionObjectType) switch
        {
            SharedObjectTypeEnum.ObjectType.Database => RecalculateDatabases(),
            SharedObjectTypeEnum.ObjectType.DataConnection => RecalculateDatabases(),
            SharedObjectTypeEnum.ObjectType.Domain => RecalculateDomainsAndAreas(),
            SharedObjectTypeEnum.ObjectType.Area => RecalculateAreas(),
            _ => Array.Empty<string>(),
        };
    }

    protected string[] RecalculateGlobal()
    {
        // The cache is cleared here, not after the script runs, so it is emptied even if the SQL
        // later fails.
        _repositoryPermissionsMemoryCache.Clear();
        return new[] { PermissionRecalculationQueryProvider.GetGlobalPermissionRecalculationSQL() };
    }

    protected string[] RecalculateDatabases()
    {
        return new[] { PermissionRecalculationQueryProvider.GetDatabasePermissionRecalculationSQL() };
    }

    protected string[] RecalculateDomainsAndAreas()
    {
        var domainScript = PermissionRecalculationQueryProvider.GetDomainPermissionRecalculationSQL();
        var areaScripts = RecalculateAreas();
        return new[] { domainScript }.Concat(areaScripts).ToArray();
    }

    private string[] RecalculateAreas()
    {
        return new[]
        {
            PermissionRecalculationQueryProvider.GetAreaPermissionRecalculationSQL(),
            PermissionRecalculationQueryProvider.GetDatabasePermissionRecalculationSQL()
        };
    }
}
