/*
 * Holds the upgrade script timeout, which the executor raises to at least 60 seconds.
 */
namespace Brivitro.Repository.Settings;

public class MigrationConfiguration
{
    public int UpdateTimeoutInSeconds { get; init; }
}
