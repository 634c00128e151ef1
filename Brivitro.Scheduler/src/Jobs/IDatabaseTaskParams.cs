/*
 * Parameters for jobs that target one database, identified by an integer id.
 */
namespace Brivitro.Scheduler.Jobs
{
    public interface IDatabaseTaskParams : IParams
    {
        int DatabaseId { get; }
    }
}
