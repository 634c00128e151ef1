/*
 * Contract for a parameterless structure check that reports its outcome as a boolean.
 */
namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerDatabaseValidator
{
    bool ValidateDatabaseStructure();
}
