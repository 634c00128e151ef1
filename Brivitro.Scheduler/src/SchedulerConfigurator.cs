/*
 * Points Hangfire's global storage at SQL Server under the "Scheduler" schema and grants the
 * [users] role delete, insert, select and update rights on that schema.
 */
using Hangfire.SqlServer;
using Hangfire;
using Hangfire.Storage;
using Microsoft.Data.SqlClient;

namespace Brivitro.Scheduler;

public static class SchedulerConfigurator
{
    /// <summary>
    /// The path is returned with its {BrivitroAppData} token unresolved.
    /// </summary>
    public static string SchedulerLogDirPath => "{BrivitroAppData}\\Scheduler\\Logs";

    public static void SetConfiguration(string connectionString)
    {
        GlobalConfiguration.Configuration
            .UseSqlServerStorage(connectionString, new SqlServerStorageOptions()
            {
                SchemaName = "Scheduler"
            });
    }
    
    /// <summary>
    /// The script does nothing until the Scheduler schema exists, so the grants only take effect
    /// after the Hangfire tables have been created.
    /// </summary>
    public static void GrantPermissionsToSchedulerObjects(string connectionString)
    {
        const string query = @"
            IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = 'Scheduler')
            BEGIN
			        GRANT DELETE ON SCHEMA::Scheduler TO [users] AS [dbo];
                    GRANT INSERT ON SCHEMA::Scheduler TO [users] AS [dbo];
                    GRANT SELECT ON SCHEMA::Scheduler TO [users] AS [dbo];
                    GRANT UPDATE ON SCHEMA::Scheduler TO [users] AS [dbo];
            END";

        using var connection = new SqlConnection(connectionString);
        using var command = new SqlCommand(query, connection);
        command.Connection.Open();
        command.ExecuteNonQuery();
    }
}
