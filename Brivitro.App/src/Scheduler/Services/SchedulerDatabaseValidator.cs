/*
 * Reports whether the scheduler database can be queried, using an agents read as the probe: any
 * exception from getting the repository or reading agents yields false, and otherwise it returns
 * true.
 */
using Brivitro.Scheduler;

namespace Brivitro.App.Scheduler.Services;

internal class SchedulerDatabaseValidator : ISchedulerDatabaseValidator
{
    private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;

    public SchedulerDatabaseValidator(ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider) =>
        this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;

    public bool ValidateDatabaseStructure()
    {
        try
        {
            var repo = schedulerHangfireRepositoryProvider.GetRepository();
            repo.GetAgents();
            return true;
        }
        catch
        {
            return false;
        }
    }
}
