/*
 * Registers the recalculation services per scope and the permissions memory cache once per
 * container, so a Clear from any scope empties the cache for every scope. RepositoryDbContext and
 * logging must be registered elsewhere for the EF service to resolve.
 */
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.MaterializedCacheRecalculator.CacheDataFlows;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.MaterializedCacheRecalculator.Tools;

public static class ServiceInstaller
{
    public static void InstallMaterializedCacheRecalculator(this IServiceCollection services)
    {
        services.AddScoped<IPermissionRecalculationService, PermissionRecalculationService>();
        services.AddScoped<ISqlClientPermissionRecalculationService, SqlClientPermissionRecalculationService>();
        services.AddScoped<ICacheDataFlowsRecalculationService, CacheDataFlowsRecalculationService>();
        services.AddSingleton<IRepositoryPermissionsMemoryCache, RepositoryPermissionsMemoryCache>();
    }
}
