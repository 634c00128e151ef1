/*
 * Upgrades an existing repository under the identity of the requesting user. It builds that user's
 * connection from the stored connection string and asks which versions are pending. After checking
 * that the user owns the database, it runs each version's scripts in the order the provider lists
 * them on one open connection. Finally it recalculates permissions and reapplies the scheduler
 * structures and the connected flag. The pending versions are read with the stored connection
 * string, not the requester's, before ownership is checked.
 */
using Brivitro.Repository.Exceptions;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services;

public class RepositoryUpgradeService : IRepositoryUpgradeService
{
    private readonly ISchedulerDatabaseMigrationService _schedulerDatabaseMigrationService;
    private readonly ISqlClientPermissionRecalculationService _sqlClientPermissionRecalculationService;
    private readonly IRepositoryConfigurationService _repositoryConfigurationService;
    private readonly IDatabaseConnectionBuilder _databaseConnectionBuilder;
    private readonly IUpgradesProvider _upgradesProvider;
    private readonly IUpgradeScriptsProvider _upgradeScriptsProvider;
    private readonly IRepositorySettingsProvider _repositorySettingsProvider;
    private readonly IRepositoryUpgradeExecutor _repositoryUpgradeExecutor;
    private readonly ILogger<RepositoryUpgradeService> _logger;

    public RepositoryUpgradeService(
        ISchedulerDatabaseMigrationService schedulerDatabaseMigrationService,
        ISqlClientPermissionRecalculationService sqlClientPermissionRecalculationService,
        IRepositoryConfigurationService repositoryConfigurationService,
        IDatabaseConnectionBuilder databaseConnectionBuilder,
        IUpgradesProvider upgradesProvider,
        IUpgradeScriptsProvider upgradeScriptsProvider,
        IRepositorySettingsProvider repositorySettingsProvider,
        IRepositoryUpgradeExecutor repositoryUpgradeExecutor,
        ILogger<RepositoryUpgradeService> logger)
    {
        _schedulerDatabaseMigrationService = schedulerDatabaseMigrationService;
        _sqlClientPermissionRecalculationService = sqlClientPermissionRecalculationService;
        _repositoryConfigurationService = repositoryConfigurationService;
        _databaseConnectionBuilder = databaseConnectionBuilder;
        _upgradesProvider = upgradesProvider;
        _upgradeScriptsProvider = upgradeScriptsProvider;
        _repositorySettingsProvider = repositorySettingsProvider;
        _repositoryUpgradeExecutor = repositoryUpgradeExecutor;
        _logger = logger;
    }
    
    /// <summary>
    /// forceRepoUpgrade is only passed on to the pending-upgrades query, and login and password are
    /// ignored for Windows authentication.
    /// </summary>
    public async Task UpgradeRepository(
        RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType,
        string login, string password, string connectionString, bool forceRepoUpgrade = false)
    {
        _logger.LogInformation("Upgrading repository...");

        SqlConnectionStringBuilder connection =
            _databaseConnectionBuilder.GetRequestedUserConnection(repositoryConnectionType, login, password, connectionString);

        // With no pending versions the loop is skipped, but the ownership check, permission
        // recalculation, scheduler and flag steps still run.
        IList<RepositoryVersion> upgrades =
            await _upgradesProvider.ListPendingUpgrades(connectionString, forceRepoUpgrade);

        await using (var db = new SqlConnection(connection.ConnectionString))
        {
            await db.OpenAsync();

            // check if the user has db_owner role assigned
            if (!await _repositorySettingsProvider.IsDbOwner(db))
            {
                _logger.LogError("User has to have db_owner role in the database to continue.");
                throw new ForbiddenException("User has to have db_owner role in the database to continue.");
            }

            // upgrade for each consecutive version
            foreach (RepositoryVersion upgrade in upgrades)
            {
                // A version's scripts all run before the next version starts. If a script fails,
                // the versions already applied stay applied, and the exception leaves the using
                // block, which disposes the connection.
                var scripts = _upgradeScriptsProvider.GetUpgradeFileScripts(upgrade);
                await _repositoryUpgradeExecutor.ExecuteAsync(db, scripts);
            }

            // Receives the connection string rather than the open connection, and runs only after
            // every version has succeeded.
            await _sqlClientPermissionRecalculationService.RecalculateAll(connection.ConnectionString);
        }

        // Both run after the connection is disposed, each given the requester's connection string.
        _schedulerDatabaseMigrationService.CreateSchedulerDatabaseStructures(connection.ConnectionString);
        await _repositoryConfigurationService.SetFlagWebCatalogConnected(connection.ConnectionString);
    }
}
