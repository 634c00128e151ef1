/*
 * Hands out the Hangfire repository, whose interface is itself marked obsolete.
 */
namespace Brivitro.Scheduler
{
    public interface ISchedulerHangfireRepositoryProvider
    {
        ISchedulerHangfireRepository GetRepository();
    }
}
