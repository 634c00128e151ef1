/*
 * Creates a SQL Server login with a generated password on the server named by a connection string,
 * and returns that login and password. The login, and when requested a database user and three
 * role memberships, are created in one transaction; the server role grant and the optional cache
 * recalculation run on the same connection after the commit. The first free name from a fixed
 * sequence is used, and the same password is kept across every attempt. A server that allows only
 * Windows Authentication is rejected before any connection is opened.
 */
using Brivitro.MaterializedCacheRecalculator.CacheDataFlows;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.Exceptions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services;

/// <summary>
/// Creates dedicated logins; holds no state between calls besides its three injected services.
/// </summary>
public class RepositoryUserManager : IRepositoryUserManager
{
    /// <summary>
    /// Base login name; after failed attempts the suffixes _1 to _99 are appended.
    /// </summary>
    public const string DEDICATED_USER_NAME = "brivitro_web_app";
    /// <summary>
    /// Total number of names tried, counting the unsuffixed base name.
    /// </summary>
    public const int DEDICATED_USERS_LIMIT = 100;

    /// <summary>
    /// Used only through RecalculateCache, so only when recalculateCache is true.
    /// </summary>
    private readonly ISqlClientPermissionRecalculationService sqlClientPermissionRecalculationService;
    private readonly IPasswordGenerator passwordGenerator;
    private readonly IRepositorySettingsProvider repositorySettingsProvider;

    public RepositoryUserManager(ISqlClientPermissionRecalculationService sqlClientPermissionRecalculationService,
        IPasswordGenerator passwordGenerator,
        IRepositorySettingsProvider repositorySettingsProvider)
    {
        this.sqlClientPermissionRecalculationService = sqlClientPermissionRecalculationService;
        this.passwordGenerator = passwordGenerator;
        this.repositorySettingsProvider = repositorySettingsProvider;
    }

    /// <summary>
    /// With assignDefaultDatabase false, only the login is created: no default database, no
    /// database user and no role memberships.
    /// </summary>
    public async Task<RepositoryAccess.DedicatedUser> CreateDedicatedUser(string connectionString, bool assignDefaultDatabase = true, bool recalculateCache = true)
    {
        // Checked first, so nothing is generated or opened on an unsupported server.
        if (await repositorySettingsProvider.IsIntegratedSecurityOnly(connectionString))
        {
            throw new RepositoryNotSupportedException(
                "Cannot create dedicated user if database allows only for Windows Authentication. Enable mixed authentication.");
        }

        var username = DEDICATED_USER_NAME;
        // Generated once, so every login attempt in the loop uses this same password, and it is
        // the one returned.
        var password = passwordGenerator.GenerateRandomPassword(5, 5, 4, 2);
        // Supplies InitialCatalog as the default database and user database, and the connection
        // string handed to the recalculation services.
        var connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
        var db = new SqlConnection(connectionStringBuilder.ConnectionString);

        try
        {
            db.Open();
            // Login, user and database role commands share this transaction; later steps run
            // outside it.
            var transaction = db.BeginTransaction();

            // Tries up to DEDICATED_USERS_LIMIT names. Any failure while creating the login moves
            // on to the next name, so attempt 1 uses brivitro_web_app and attempt 100 uses
            // brivitro_web_app_99.
            for (int i = 1; i <= DEDICATED_USERS_LIMIT; i++)
            {
                try
                {
                    if (assignDefaultDatabase)
                    {
                        // EscapeSql doubles closing brackets inside bracketed names and single
                        // quotes inside the password literal; a catalog named a]b is written as
                        // [a]]b].
                        var command = new SqlCommand($"create login[{EscapeSql(username, ']')}] " +
                                                     $"with password = '{EscapeSql(password, '\'')}', " +
                                                     $"check_expiration = off, " +
                                                     $"default_database = [{EscapeSql(connectionStringBuilder.InitialCatalog, ']')}]", db, transaction);
                        await command.ExecuteNonQueryAsync();
                    }
                    else
                    {
                        var command = new SqlCommand($"create login[{EscapeSql(username, ']')}] " +
                                                     $"with password = '{EscapeSql(password, '\'')}', " +
                                                     $"check_expiration = off", db, transaction);
                        await command.ExecuteNonQueryAsync();
                    }
                    // Leaves the loop with username holding the name that was created, which the
                    // later steps and the return value use.
                    break;
                }
                catch (Exception)
                {
                    // Only the last attempt rethrows, so the caller sees the error from
                    // brivitro_web_app_99 rather than from the first name.
                    if (i >= DEDICATED_USERS_LIMIT)
                    {
                        throw;
                    }
                }

                // Runs only after a failed attempt, because a success breaks out first. Example:
                // when i is 3 the next name is brivitro_web_app_3.
                username = $"{DEDICATED_USER_NAME}_{i}";
            }

            // The user is created in the connection's initial catalog and takes the login's name.
            if (assignDefaultDatabase)
            {
                var user = new SqlCommand($"create user[{EscapeSql(username, ']')}] " +
                                          $"for login[{EscapeSql(username, ']')}]", db, transaction);
                await user.ExecuteNonQueryAsync();

                // Each membership is a separate sp_addrolemember call with the name as an escaped
                // quoted literal.
                var command2 = new SqlCommand("exec sp_addrolemember @rolename = 'users', @membername = '" + EscapeSql(username, '\'') + "'", db, transaction);
                await command2.ExecuteNonQueryAsync();
                var command3 = new SqlCommand("exec sp_addrolemember @rolename = 'admins', @membername = '" + EscapeSql(username, '\'') + "'", db, transaction);
                await command3.ExecuteNonQueryAsync();
                var command4 = new SqlCommand("exec sp_addrolemember @rolename = 'db_owner', @membername = '" + EscapeSql(username, '\'') + "'", db, transaction);
                await command4.ExecuteNonQueryAsync();
            }

            // Committed before the server role grant, so a failure in that grant or in
            // recalculation reaches the caller as an exception while the login and user stay in
            // place.
            transaction.Commit();

            // Given no transaction, so it runs on its own after the commit.
            var command1 = new SqlCommand("exec sp_addsrvrolemember '" + EscapeSql(username, '\'') + "', 'securityadmin ';", db);
            await command1.ExecuteNonQueryAsync();

            if (recalculateCache)
            {
                // Runs on the still-open connection, before the finally block disposes it.
                await RecalculateCache(db, connectionStringBuilder.ConnectionString);
            }
       
            return new RepositoryAccess.DedicatedUser()
            {
                Login = username,
                Password = password
            };
        }
        finally
        {
            // Runs whether the method returns or throws, so the connection is released on every
            // path.
            if (db != null)
            {
                await db.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Doubles every occurrence of escape; for example it's with a single quote becomes it''s. A
    /// null input returns null.
    /// </summary>
    private static string EscapeSql(string sql, char escape)
    {
        string new_escape = escape.ToString();
        return sql?.Replace(new_escape, new_escape + new_escape);
    }

    /// <summary>
    /// All three steps use the same database as db, and they run in this order; the recalculation
    /// services connect with the given connection string.
    /// </summary>
    private async Task RecalculateCache(SqlConnection db, string connectionString)
    {
        await sqlClientPermissionRecalculationService.AreaAncestorsRecalculate(connectionString);
        await sqlClientPermissionRecalculationService.RecalculateAll(connectionString);
        // Runs directly on db with no transaction, only after both service calls have completed.
        var commandRecalculateLineage = new SqlCommand(CacheDataFlowsRecalculationQueryProvider.GetCacheDataFlowsRecalculationSQL(), db);
        await commandRecalculateLineage.ExecuteNonQueryAsync();
    }
}
