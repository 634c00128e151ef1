/*
 * Refreshes keywords through the shared StaticData.UnitOfWork and awaits the refresh with the
 * given cancellation token. Both overloads do the same work; the one without PerformContext is
 * obsolete as an error.
 */
using System.Threading;
using System.Threading.Tasks;
using Hangfire.Server;
using Brivitro.Scheduler.Jobs.RefreshKeywords;

namespace Brivitro.App.Scheduler.Jobs.RefreshKeywords
{
    public class RefreshKeywordsJob : Brivitro.Scheduler.Jobs.ISchedulerJob<RefreshKeywordsJobParams>
    {
        public RefreshKeywordsJob()
        {
        }

        [System.Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
        public async Task ExecuteAsync(RefreshKeywordsJobParams param, CancellationToken cancellationToken)
        {
            await StaticData.UnitOfWork.Keywords.RefreshKeywords(cancellationToken);
        }
        public async Task ExecuteAsync(RefreshKeywordsJobParams param, PerformContext performContext, CancellationToken cancellationToken)
        {
            // Neither param nor performContext is read; only the token reaches the refresh.
            await StaticData.UnitOfWork.Keywords.RefreshKeywords(cancellationToken);
        }
    }
}
