/*
 * Creates a new repository database from scratch. It first checks the server and the inputs, then
 * creates the database and runs the structure scripts. It then adds scheduler structures,
 * optionally switches to a dedicated user, flags the catalog as connected and saves the connection
 * string. One SqlConnectionStringBuilder is carried through every step and changed along the way:
 * it first gains the database name, then possibly the dedicated user's credentials, so the order
 * of the steps matters. Each check and each guarded database step logs before throwing, with a
 * message naming the repository or the user.
 */
using Brivitro.Repository.Exceptions;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Scripts;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace Brivitro.Repository.Services;

public class RepositoryManagementService : IRepositoryManagementService
{
    private readonly ISchedulerDatabaseMigrationService _schedulerDatabaseMigrationService;
    private readonly IRepositoryConfigurationService _repositoryConfigurationService;
    private readonly IAzureSqlDatabaseChecker _azureSqlDatabaseChecker;
    private readonly IRepositoryUserManager _repositoryUserManager;
    private readonly IAppSettingsService _appSettingsService;
    private readonly ILogger<RepositoryManagementService> _logger;

    public RepositoryManagementService(
        ISchedulerDatabaseMigrationService schedulerDatabaseMigrationService,
        IRepositoryConfigurationService repositoryConfigurationService,
        IAzureSqlDatabaseChecker azureSqlDatabaseChecker,
        IRepositoryUserManager repositoryUserManager,
        IAppSettingsService appSettingsService,
        ILogger<RepositoryManagementService> logger)
    {
        _schedulerDatabaseMigrationService = schedulerDatabaseMigrationService;
        _repositoryConfigurationService = repositoryConfigurationService;
        _azureSqlDatabaseChecker = azureSqlDatabaseChecker;
        _repositoryUserManager = repositoryUserManager;
        _appSettingsService = appSettingsService;
        _logger = logger;
    }

    /// <summary>
    /// The connectionString argument is the currently stored one and is only checked to refuse a
    /// second setup. The new repository is reached through the repository argument.
    /// </summary>
    public async Task CreateRepository(RepositoryConnection repository, bool createDedicatedUser = false, string connectionString = null, string appSettingsPath  = null, bool createSampleData = true, bool updateAppSettings = true, bool recalculateCache = true)
    {
        _logger.LogInformation("Creating repository...");

        SqlConnectionStringBuilder connection = ConnectionStringHelpers.ToConnectionStringBuilder(repository);

        // Runs against the server-level connection built from the repository data, which names no
        // database yet, and opens its own connection.
        if (await _azureSqlDatabaseChecker.IsAzureSqlDatabase(connection.ConnectionString))
        {
            _logger.LogError("Cannot create repository on Azure SQL Database.");
            throw new Exception("Cannot create repository on Azure SQL Database.");
        }

        // Resolved before the connection test so that the error messages can quote the login.
        string username = ConnectionStringHelpers.GetUsername(connection);

        // A stored connection string that already names a database stops creation before anything
        // is touched.
        if (ConnectionStringHelpers.IsConfigured(connectionString))
        {
            _logger.LogWarning("The repository is already configured.");
            throw new RepositoryAlreadyConfiguredException("The repository is already configured.");
        }

        string repositoryName = repository.Database;
        // The name is placed inside [ ] in the CREATE DATABASE text, so a bracket in it would end
        // the quoted identifier early.
        if (repositoryName.Contains('[') || repositoryName.Contains(']'))
        {
            _logger.LogError("The repository name cannot contains the [square] brackets.");
            throw new ArgumentException("The repository name cannot contains the [square] brackets.");
        }

        // check login with given credentials
        try
        {
            // Opening a connection once up front separates bad credentials from later CREATE
            // DATABASE failures, which get a different message.
            await using var db = new SqlConnection(connection.ConnectionString);
            await db.OpenAsync();
        }
        catch (Exception ex)
        {
            string message =
                $"Cannot create the '{repositoryName}' repository, given credentials do not match for {username}.";
            _logger.LogError(ex, message);
            throw new Exception(message, ex);
        }

        // create new database
        try
        {
            await using var db = new SqlConnection(connection.ConnectionString);
            SqlCommand command = new($"CREATE DATABASE [{repositoryName}]",
                db);
            command.Connection.Open();
            await command.ExecuteNonQueryAsync();

            // From here on every connection targets the new database, so the structure scripts,
            // scheduler setup and flag write land inside it.
            connection.InitialCatalog = repositoryName;
        }
        catch (SqlException ex)
        {
            string message =
                $"Cannot create the '{repositoryName}' database, invalid/duplicated database name " +
                $"or missing permissions for {username}. Details (SQL result): {ex.Message}";
            _logger.LogError(ex, message);
            throw new Exception(message, ex);
        }

        //create tables
        string processedScript = string.Empty;
        try
        {
            await using var db = new SqlConnection(connection.ConnectionString);
            await db.OpenAsync();
            // The scripts run one by one in list order on one open connection. createSampleData is
            // passed to the reader that supplies them.
            IList<string> scripts = RepositoryFileReader.GetCreateRepositoryScripts(createSampleData);

            foreach (var script in scripts)
            {
                // Remembered before each run so that the error message reports the script that
                // failed.
                processedScript = script;
                SqlCommand command = new(script, db);
                await command.ExecuteNonQueryAsync();
            }
        }
        catch (Exception ex)
        {
            string message =
                @"Error during creating a repository, script for initializing database structure failed. Processed script: $" +
                processedScript;
            _logger.LogError(ex, message);
            throw new Exception(message, ex);
        }

        // Uses the connection that now names the new database. It is called synchronously, and
        // this method does not wrap or log its exceptions.
        _schedulerDatabaseMigrationService.CreateSchedulerDatabaseStructures(connection.ConnectionString);

        if (createDedicatedUser)
        {
            try
            {
                // Created over the current connection. A SqlException is rethrown as
                // RepositoryNotSupportedException without an inner exception, with its SQL text
                // copied into the message.
                DedicatedUser dedicatedUser = await _repositoryUserManager.CreateDedicatedUser(connection.ConnectionString, true, recalculateCache);

                connection.Password = dedicatedUser.Password;
                connection.UserID = dedicatedUser.Login;
                // From here on, the flag write and the saved connection string use the dedicated
                // SQL login with integrated security off.
                connection.IntegratedSecurity = false;
            }
            catch (SqlException ex)
            {
                string message =
                    "Cannot create the 'brivitro_web_app' dedicated database user. " +
                    "Make sure that a 'brivitro_web_app', 'brivitro_web_app_2' .. " +
                    "'brivitro_web_app_100' user doesn't exists in database " +
                    $"and you have permissions to create new database user. Details (SQL result): {ex.Message}";
                _logger.LogError(ex, message);
                throw new RepositoryNotSupportedException(message);
            }
        }

        // Runs under whichever identity the builder now holds: the dedicated user if one was
        // created, otherwise the creator.
        await _repositoryConfigurationService.SetFlagWebCatalogConnected(connection.ConnectionString);

        if (updateAppSettings)
        {
            // The saved string carries the database name and any dedicated credentials. The
            // settings service encrypts it because the encrypted flag is left false.
            _appSettingsService.ChangeConfigConnectionString(connection.ConnectionString, appSettingsPath);
        }
    }
}
