/*
 * Extends the Snowflake connection test so that, once a base connection succeeds, it also checks
 * that the account-usage ACCESS_HISTORY and QUERY_HISTORY views each return at least one row. The
 * sync and async paths both run the base test first and then the same check. The check returns the
 * base result unchanged when both views have rows; otherwise it returns a failed result that wraps
 * a view-specific exception and keeps the connection. The database name is also forced to
 * SNOWFLAKE, but only when the connection string already has a db key.
 */
using Brivitro.Helpers.Exceptions.Snowflake;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Snowflake.Data.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class SnowflakeEnterpriseLineageConnectionsSupport : SnowflakeConnectionsSupport
{
    /// <summary>
    /// Marker literals that the probe query returns in its ACCESS column, one per view that has
    /// rows; the query and the check below must use the same values.
    /// </summary>
    private const string ACCESS_TO_ACCESS_HISTORY = "ACCESS_HISTORY";
    private const string ACCESS_TO_QUERY_HISTORY = "QUERY_HISTORY";

    public override ConnectionResult TryConnection(TryConnectionParameters parameters)
    {
        var result = base.TryConnection(parameters);
        return CheckRequiredAccess(result, parameters.UseOnlyRequiredFields);
    }


    public override async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters parameters)
    {
        var result = await base.TryConnectionAsync(parameters);
        return CheckRequiredAccess(result, parameters.UseOnlyRequiredFields);
    }

    private static ConnectionResult CheckRequiredAccess(ConnectionResult connectionResult, bool useOnlyRequiredFields)
    {
        try
        {
            // A failed base connection is passed on unchanged, and when only required fields are
            // requested the history checks are skipped entirely.
            if (!connectionResult.IsSuccess || useOnlyRequiredFields)
            {
                return connectionResult;
            }
            // Collects the markers the probe returns; a view with no rows adds no marker.
            HashSet<string> vs = new(2);
            using IDbCommand command = CommandsWithTimeout.Snowflake(TestAccessQuery(), connectionResult.Connection);
            using IDataReader dataReader = command?.ExecuteReader();
            // Both the command and the reader come from null-conditional calls, so a null reader
            // simply skips the loop and both views count as empty.
            while (dataReader != null && dataReader.Read())
            {
                int ordinal1 = dataReader.GetOrdinal("ACCESS");
                if (dataReader[ordinal1] != null && dataReader[ordinal1] is not System.DBNull)
                {
                    vs.Add(dataReader[ordinal1]?.ToString());
                }
            }

            // ACCESS_HISTORY is checked first, so when both views are empty only that one is
            // reported.
            if (!vs.Contains(ACCESS_TO_ACCESS_HISTORY))
            {
                return new(new EmptyAccessHistoryException(), "\"SNOWFLAKE\".\"ACCOUNT_USAGE\".\"ACCESS_HISTORY\" is empty", connectionResult.Connection);
            }
            if (!vs.Contains(ACCESS_TO_QUERY_HISTORY))
            {
                return new(new EmptyQueryHistoryException(), "\"SNOWFLAKE\".\"ACCOUNT_USAGE\".\"QUERY_HISTORY\" is empty", connectionResult.Connection);
            }
            return connectionResult;
        }
        catch (Exception e)
        {
            // Any probe failure, such as missing rights on the account-usage views, becomes a
            // failed result with the exception message, still holding the connection.
            return new(e, e.Message, connectionResult.Connection);
        }
    }

    /// <summary>
    /// Each CTE yields its marker from at most one row of its view, and UNION ALL combines them
    /// into zero, one or two rows; for example, if only QUERY_HISTORY has rows, the result is a
    /// single row with ACCESS = QUERY_HISTORY.
    /// </summary>
    private static string TestAccessQuery()
    {
        return
@$"WITH
    ""ACCESS_HISTORY_CTE"" AS (
    SELECT
        '{ACCESS_TO_ACCESS_HISTORY}' AS ""ACCESS""
    FROM
        ""SNOWFLAKE"".""ACCOUNT_USAGE"".""ACCESS_HISTORY""
    LIMIT 1
    )
  , ""QUERY_HISTORY_CTE"" AS (
    SELECT
        '{ACCESS_TO_QUERY_HISTORY}' AS ""ACCESS""
    FROM
        ""SNOWFLAKE"".""ACCOUNT_USAGE"".""QUERY_HISTORY""
    LIMIT 1
    )
SELECT
    *
FROM
    ""ACCESS_HISTORY_CTE""
UNION ALL
SELECT
    *
FROM
    ""QUERY_HISTORY_CTE""";
    }

    /// <summary>
    /// Only an existing db value is replaced; a connection string without a db key is left as it
    /// is.
    /// </summary>
    protected override void AddDbNameToConnectionString(SnowflakeDbConnectionStringBuilder connStringBuilder)
    {
        if (connStringBuilder.ContainsKey("db"))
        {
            connStringBuilder["db"] = "SNOWFLAKE";
        }
    }
}
