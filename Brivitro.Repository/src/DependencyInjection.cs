/*
 * Registers the repository services with the dependency-injection container, so the creation and
 * upgrade workflows can get their collaborators through constructor injection. Each interface is
 * bound to its concrete class with a scoped lifetime. Within one scope, such as a web request,
 * every consumer of an interface therefore receives the same instance.
 */
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Repository;

public static class DependencyInjection
{
    /// <summary>
    /// Call this during startup, before the service provider is built. Resolving
    /// RepositoryManagementService or RepositoryUpgradeService then pulls in the services from this
    /// list that they inject.
    /// </summary>
    public static void AddBrivitroRepository(this IServiceCollection services)
    {
        services.AddScoped<IRepositoryManagementService, RepositoryManagementService>();
        services.AddScoped<IAppSettingsService, AppSettingsService>();
        services.AddScoped<IAzureSqlDatabaseChecker, AzureSqlDatabaseChecker>();
        services.AddScoped<IDatabaseConnectionBuilder, DatabaseConnectionBuilder>();
        services.AddScoped<IPasswordGenerator, PasswordGenerator>();
        services.AddScoped<IRepositoryConfigurationService, RepositoryConfigurationService>();
        services.AddScoped<IRepositorySettingsProvider, RepositorySettingsProvider>();
        services.AddScoped<IRepositoryUpgradeExecutor, RepositoryUpgradeExecutor>();
        services.AddScoped<IRepositoryUpgradeService, RepositoryUpgradeService>();
        services.AddScoped<IRepositoryUserManager, RepositoryUserManager>();
        services.AddScoped<IRepositoryValidator, RepositoryValidator>();
        services.AddScoped<IRepositoryVersionProvider, RepositoryVersionProvider>();
        services.AddScoped<ISchedulerDatabaseMigrationService, SchedulerDatabaseMigrationService>();
        services.AddScoped<IUpgradeScriptsProvider, UpgradeScriptsProvider>();
        services.AddScoped<IUpgradesProvider, UpgradesProvider>();
        services.AddScoped<IUpgradeValidator, UpgradeValidator>();
        services.AddScoped<IRepositoryVersionProvider, RepositoryVersionProvider>();
    }
}
