/*
 * Extends the PostgreSQL connection check. After the base class opens a connection, it confirms
 * that the named database holds a Hive Metastore, then that the requested catalog and Hive
 * database exist in it. Param2 names the PostgreSQL database, Param3 the catalog and Param4 the
 * Hive database. Both methods run the same steps in the same order. A failed step disposes the
 * open connection and returns a new failure result without it, while success passes the base
 * result through with the connection open.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.DatabasesSupports;
using Brivitro.Import.Tools.SqlCommands;

using Npgsql;

using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class HiveMetastorePostgreSqlConnectionsSupport : PostgreSqlConnectionsSupport
{
    public override ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        string dbmsDatabaseName = tryConnectionParameters.Param2;
        string hiveCatalogName = tryConnectionParameters.Param3;
        string hiveDatabaseName = tryConnectionParameters.Param4;

        var result = base.TryConnection(tryConnectionParameters);

        // The checks are skipped, and the base result is returned as is, when the base check
        // failed, when the connection is not an open NpgsqlConnection, or when any of the three
        // names is blank.
        if (result.IsSuccess && result.Connection != null)
        {
            if (result.Connection is NpgsqlConnection connection &&
                connection.State == ConnectionState.Open &&
                !string.IsNullOrWhiteSpace(dbmsDatabaseName) &&
                !string.IsNullOrWhiteSpace(hiveDatabaseName) &&
                !string.IsNullOrWhiteSpace(hiveCatalogName))
            {
                if (!HiveMetastorePostgreSqlDatabasesSupport.VerifyIfDBMSDatabaseIsHiveMetastore(dbmsDatabaseName, connection))
                {
                    connection.Dispose();
                    return new ConnectionResult(null, "The database <i>" + dbmsDatabaseName + "</i> is not an Hive Metastore 3.x database", true);
                }

                // The tables are not qualified with dbmsDatabaseName, so they are read from the
                // database and search path the connection already uses. The name only feeds the
                // schema check and the messages. The double quotes keep the upper-case names,
                // which PostgreSQL would otherwise fold to lower case.
                var query = @"SELECT 1
                    FROM ""CTLGS""
                    WHERE ""NAME"" = @catalogName";

                using (var command = CommandsWithTimeout.PostgreSql(query, connection))
                {
                    command?.Parameters.AddWithValue("@catalogName", hiveCatalogName);
                    // ExecuteScalar gives null when no row matches, so a missing catalog lands
                    // here.
                    if (command?.ExecuteScalar() == null)
                    {
                        connection.Dispose();
                        return new ConnectionResult(null, $"The catalog <i>{hiveCatalogName}</i> does not exist in the " +
                            $"<i>{dbmsDatabaseName}</i> Hive Metastore database", true);
                    }
                }

                // The CTLG_NAME filter rejects a database that has the right name but sits under
                // another catalog.
                query = @"SELECT 1
                    FROM ""DBS""
                    WHERE
                        ""NAME"" = @databaseName
                        AND ""CTLG_NAME"" = @catalogName";

                using (var command = CommandsWithTimeout.PostgreSql(query, connection))
                {
                    command?.Parameters.AddWithValue("@databaseName", hiveDatabaseName);
                    command?.Parameters.AddWithValue("@catalogName", hiveCatalogName);
                    if (command?.ExecuteScalar() == null)
                    {
                        connection.Dispose();
                        return new ConnectionResult(null, $"The database <i>{hiveDatabaseName}</i> does not exist " +
                            $"in the <i>{hiveCatalogName}</i> catalog in " +
                            $"<i>{dbmsDatabaseName}</i> Hive Metastore database", true);
                    }
                }
            }
        }
        // Reached on full success and whenever the checks were skipped.
        return result;
    }

    /// <summary>
    /// Mirrors TryConnection. The queries await ExecuteScalarAsync with the parameters'
    /// cancellation token, but the metastore schema check still runs synchronously.
    /// </summary>
    public override async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        string dbmsDatabaseName = tryConnectionParameters.Param2;
        string hiveCatalogName = tryConnectionParameters.Param3;
        string hiveDatabaseName = tryConnectionParameters.Param4;
        var cancellationToken = tryConnectionParameters.CancellationToken;

        var result = await base.TryConnectionAsync(tryConnectionParameters);

        if (result.IsSuccess && result.Connection != null)
        {
            if (result.Connection is NpgsqlConnection connection &&
                connection.State == ConnectionState.Open &&
                !string.IsNullOrWhiteSpace(dbmsDatabaseName) &&
                !string.IsNullOrWhiteSpace(hiveDatabaseName) &&
                !string.IsNullOrWhiteSpace(hiveCatalogName))
            {
                if (!HiveMetastorePostgreSqlDatabasesSupport.VerifyIfDBMSDatabaseIsHiveMetastore(dbmsDatabaseName, connection))
                {
                    // The base result is discarded here, so disposing is the only close this
                    // connection gets.
                    connection.Dispose();
                    return new ConnectionResult(null, "The database <i>" + dbmsDatabaseName + "</i> is not an Hive Metastore 3.x database", true);
                }

                var query = @"SELECT 1
                    FROM ""CTLGS""
                    WHERE ""NAME"" = @catalogName";

                using (var command = CommandsWithTimeout.PostgreSql(query, connection))
                {
                    command?.Parameters.AddWithValue("@catalogName", hiveCatalogName);
                    // A cancelled token makes the await throw instead of returning a failure
                    // result.
                    if (await command?.ExecuteScalarAsync(cancellationToken) == null)
                    {
                        connection.Dispose();
                        return new ConnectionResult(null, $"The catalog <i>{hiveCatalogName}</i> does not exist in the " +
                            $"<i>{dbmsDatabaseName}</i> Hive Metastore database", true);
                    }
                }

                query = @"SELECT 1
                    FROM ""DBS""
                    WHERE
                        ""NAME"" = @databaseName
                        AND ""CTLG_NAME"" = @catalogName";

                using (var command = CommandsWithTimeout.PostgreSql(query, connection))
                {
                    command?.Parameters.AddWithValue("@databaseName", hiveDatabaseName);
                    command?.Parameters.AddWithValue("@catalogName", hiveCatalogName);
                    // A null scalar means no DBS row matches both bound names.
                    if (await command?.ExecuteScalarAsync(cancellationToken) == null)
                    {
                        connection.Dispose();
                        return new ConnectionResult(null, $"The database <i>{hiveDatabaseName}</i> does not exist " +
                            $"in the <i>{hiveCatalogName}</i> catalog in " +
                            $"<i>{dbmsDatabaseName}</i> Hive Metastore database", true);
                    }
                }
            }
        }
        // The caller receives the base result with its open connection.
        return result;
    }
}
