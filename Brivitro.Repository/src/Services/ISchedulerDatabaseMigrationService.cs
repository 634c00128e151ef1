/*
 * Declares one synchronous call creating structures from a connection string.
 */
namespace Brivitro.Repository.Services;

public interface ISchedulerDatabaseMigrationService
{
    void CreateSchedulerDatabaseStructures(string connectionString);
}
