/*
 * Reports whether a repository database, or a named database, exists by running SQL scripts
 * embedded in this assembly and mapping the single integer each returns to
 * RepositoryExistsStatusEnum. Each method opens its own connection, applies the timeout to the
 * command and disposes both when it ends. The synchronous and asynchronous database checks share
 * one script and one mapping.
 */
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Shared.Tools;
using Microsoft.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services;

/// <summary>
/// Class used to check if database and tables are created.
/// </summary>
public class RepositoryValidator : IRepositoryValidator
{
    /// <summary>
    /// Doubles single quotes so the name can sit in a quoted literal; a'b becomes a''b, and null
    /// stays null.
    /// </summary>
    private static string EscapeInvalidCharacters(string input)
    {
        return input?.Replace("'", "''");
    }

    /// <summary>
    /// Method checking if repository database and tables exist.
    /// </summary>
    public RepositoryExistsStatusEnum CheckIfRepositoryExists(string connectionStringWithDatabase, int timeout = 30)
    {
        using var databaseExists = new SqlConnection(connectionStringWithDatabase);
        databaseExists.Open();
        using var sqlDatabaseExists = new SqlCommand(SQLFileReader.GetSqlFileContent(typeof(RepositoryValidator).Assembly, "Scripts.CheckIfRepositoryExists.sql"), databaseExists);
        // CommandTimeout is in seconds, so the default allows 30 seconds.
        sqlDatabaseExists.CommandTimeout = timeout;
        var numberOfTables = (int)sqlDatabaseExists.ExecuteScalar();
        return numberOfTables switch
        {
            > 0 and < 5 => RepositoryExistsStatusEnum.ExistsNotEmpty,
            5 => RepositoryExistsStatusEnum.Exists,
            < 0 => RepositoryExistsStatusEnum.Error,
            _ => RepositoryExistsStatusEnum.ExistsEmpty
        };
    }

    /// <summary>
    /// Method checking if database exists.
    /// </summary>
    public RepositoryExistsStatusEnum CheckIfDatabaseExists(string connectionString, string database, int timeout = 30)
    {
        using var connection = new SqlConnection(connectionString);
        connection.Open();
        // string.Format fills the script's placeholders with the escaped database name.
        using var command = new SqlCommand(string.Format(SQLFileReader.GetSqlFileContent(typeof(RepositoryValidator).Assembly, "Scripts.CheckIfDatabaseExists.sql"), EscapeInvalidCharacters(database)), connection);
        command.CommandTimeout = timeout;
        var numberOfDatabases = (int)command.ExecuteScalar();
        // Any positive count, not only 1, gives Exists.
        return numberOfDatabases switch
        {
            < 0 => RepositoryExistsStatusEnum.Error,
            0 => RepositoryExistsStatusEnum.NotExists,
            _ => RepositoryExistsStatusEnum.Exists
        };
    }

    /// <summary>
    /// Same script and mapping as CheckIfDatabaseExists; the token is honoured by both OpenAsync
    /// and ExecuteScalarAsync.
    /// </summary>
    public async Task<RepositoryExistsStatusEnum> CheckIfDatabaseExistsAsync(string connectionString, string database, CancellationToken cancellationToken, int timeout = 30)
    {
        await using var connection = new SqlConnection(connectionString);
        await connection.OpenAsync(cancellationToken);
        var sql = string.Format(SQLFileReader.GetSqlFileContent(typeof(RepositoryValidator).Assembly, "Scripts.CheckIfDatabaseExists.sql"), EscapeInvalidCharacters(database));
        await using var command = new SqlCommand(sql, connection);
        command.CommandTimeout = timeout;
        var numberOfDatabases = (int)await command.ExecuteScalarAsync(cancellationToken);
        return numberOfDatabases switch
        {
            < 0 => RepositoryExistsStatusEnum.Error,
            0 => RepositoryExistsStatusEnum.NotExists,
            _ => RepositoryExistsStatusEnum.Exists
        };
    }
}
