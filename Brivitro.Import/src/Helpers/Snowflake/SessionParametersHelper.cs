/*
 * Sets up a Snowflake session by running three ALTER SESSION statements on the given connection.
 * The connection has to be open, and later queries must run on that same connection, because the
 * settings last only for the session.
 */
using Snowflake.Data.Client;
using System.Data.Common;

namespace Brivitro.Import.Helpers.Snowflake;

public static class SessionParametersHelper
{
    /// <summary>
    /// 172800 seconds is 48 hours. This is the server-side limit for each statement in the session.
    /// </summary>
    private const int SNOWFLAKE_DEFAULT_STATEMENT_TIMEOUT_IN_SECONDS = 172800;

    /// <summary>
    /// The timeout argument is only the client command timeout for these three statements. It does
    /// not change the session's statement timeout, which always comes from the constant.
    /// </summary>
    public static void SnowflakeSetSessionParameters(SnowflakeDbConnection connection, int timeout)
    {
        SnowflakeSetQuotedIdentifiersIgnoreCaseForSession(connection, timeout);
        SnowflakeSetStatementTimeoutInSeconds(connection, timeout);
        SnowflakeSetDotnetQueryResultFormatToArrow(connection, timeout);
    }

    private static void SnowflakeSetQuotedIdentifiersIgnoreCaseForSession(SnowflakeDbConnection connection, int timeout)
    {
        using (DbCommand command = connection.CreateCommand())
        {
            // FALSE keeps quoted identifiers case-sensitive, so quoted names match exactly.
            command.CommandText = "ALTER SESSION SET QUOTED_IDENTIFIERS_IGNORE_CASE = FALSE;";
            command.CommandTimeout = timeout;
            command.ExecuteNonQuery();
        }
    }

    private static void SnowflakeSetStatementTimeoutInSeconds(SnowflakeDbConnection connection, int timeout)
    {
        using (DbCommand command = connection.CreateCommand())
        {
            command.CommandText = $"ALTER SESSION SET STATEMENT_TIMEOUT_IN_SECONDS = {SNOWFLAKE_DEFAULT_STATEMENT_TIMEOUT_IN_SECONDS};";
            command.CommandTimeout = timeout;
            command.ExecuteNonQuery();
        }
    }

    private static void SnowflakeSetDotnetQueryResultFormatToArrow(SnowflakeDbConnection connection, int timeout)
    {
        using (DbCommand command = connection.CreateCommand())
        {
            // Asks the server to return query results in Arrow format for this session.
            command.CommandText = "ALTER SESSION SET DOTNET_QUERY_RESULT_FORMAT = ARROW;";
            command.CommandTimeout = timeout;
            command.ExecuteNonQuery();
        }
    }
}
