/*
 * Runs upgrade scripts one after another on a connection the caller has opened, each as its own
 * command without a transaction. It stops at the first script that throws.
 */
using Brivitro.Repository.Settings;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Options;

namespace Brivitro.Repository.Services;

public class RepositoryUpgradeExecutor : IRepositoryUpgradeExecutor
{
    
    private readonly IOptions<MigrationConfiguration> _migrationConfiguration;

    public RepositoryUpgradeExecutor(IOptions<MigrationConfiguration> migrationConfiguration)
    {
        _migrationConfiguration = migrationConfiguration;
    }
    
    public async Task ExecuteAsync(SqlConnection db, IEnumerable<string> scripts, CancellationToken cancellationToken = default)
    {
        foreach (string upgradeScript in scripts)
        {
            var command = new SqlCommand(upgradeScript, db);
            // Applies a floor of 60 seconds to the configured timeout: a setting of 0 or 30 gives
            // 60, while 300 stays 300. This also rules out 0, which CommandTimeout treats as
            // unlimited.
            command.CommandTimeout = Math.Max(_migrationConfiguration.Value.UpdateTimeoutInSeconds, 60);
            await command.ExecuteNonQueryAsync(cancellationToken);
        }
    }
}
