/*
 * Base for job parameter types, tagging each with the job kind it belongs to.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Jobs
{
    public interface IParams
    {
        JobType JobType { get; }
    }
}
