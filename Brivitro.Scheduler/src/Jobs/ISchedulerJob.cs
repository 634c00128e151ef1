/*
 * Job body that Hangfire runs with typed parameters, where the overload taking a PerformContext is
 * the callable one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Hangfire.Server;

namespace Brivitro.Scheduler.Jobs
{
    public interface ISchedulerJob<TParams>
    {
        /// <summary>
        /// The true flag on Obsolete turns any call to this overload into a compile error.
        /// </summary>
        [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
        Task ExecuteAsync(TParams param, CancellationToken cancellationToken);

        Task ExecuteAsync(TParams param, PerformContext performContext, CancellationToken cancellationToken);
    }
}
