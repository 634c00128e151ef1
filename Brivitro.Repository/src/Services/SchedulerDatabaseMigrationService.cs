/*
 * Hands creation of the scheduler's database structures to SchedulerConfigurator for the given
 * connection string. Any failure is rethrown as a plain Exception that keeps the original as its
 * InnerException.
 */
using Brivitro.Scheduler;

namespace Brivitro.Repository.Services
{
    public class SchedulerDatabaseMigrationService : ISchedulerDatabaseMigrationService
    {
        public void CreateSchedulerDatabaseStructures(string connectionString)
        {
            try
            {
                SchedulerConfigurator.SetConfiguration(connectionString);
            }
            catch (Exception ex)
            {
                throw new Exception("Error during creating a scheduler database structures.", ex);
            }
        }
    }
}
