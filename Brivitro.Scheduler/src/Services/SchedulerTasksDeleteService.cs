/*
 * Removes the scheduled tasks of each given database by computing the task ids of every allowed
 * database job type and deleting each through one repository fetched per call. The repository
 * ignores ids that have no recurring job, and an empty id list does nothing.
 */
namespace Brivitro.Scheduler.Services;

public class SchedulerTasksDeleteService : ISchedulerTasksDeleteService
{
    private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
    private readonly ISchedulerTaskIdsProvider schedulerTaskIdsProvider;
    
    public SchedulerTasksDeleteService(ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
        ISchedulerTaskIdsProvider schedulerTaskIdsProvider)
    {
        this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
        this.schedulerTaskIdsProvider = schedulerTaskIdsProvider;
    }

    public void DeleteByDatabaseIds(IEnumerable<int> databaseIds)
    {
        var repository = schedulerHangfireRepositoryProvider.GetRepository();
        foreach (var databaseId in databaseIds)
        {
            var taskIds = schedulerTaskIdsProvider.GetTaskIdsForDatabaseId(databaseId);
            foreach (var taskId in taskIds)
            {
                repository.DeleteTask(taskId);
            }
        }
    }
}
