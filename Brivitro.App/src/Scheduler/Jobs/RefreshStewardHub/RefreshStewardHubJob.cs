/*
 * Reloads all Steward Hub suggestions through an IStewardHubReloadService that the constructor
 * receives. Both ExecuteAsync overloads await ReloadAllSuggestionsAsync with the cancellation
 * token. The overload without PerformContext is obsolete as an error, so compiled code cannot call
 * it.
 */
using Hangfire.Server;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Tools.CommandLine;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId;
using Brivitro.Scheduler.Jobs.RefreshStewardHub;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Data.MetadataServer;
using Autofac;

namespace Brivitro.App.Scheduler.Jobs.RefreshStewardHub
{
    public class RefreshStewardHubJob : Brivitro.Scheduler.Jobs.ISchedulerJob<RefreshStewardHubJobParams>
    {
        private readonly IStewardHubReloadService stewardHubReloadService;

        /// <summary>
        /// The reload service is the job's only dependency, and the job holds no other state
        /// between runs.
        /// </summary>
        public RefreshStewardHubJob(
            IStewardHubReloadService stewardHubReloadService)
        {
            this.stewardHubReloadService = stewardHubReloadService;
        }

        [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
        public async Task ExecuteAsync(RefreshStewardHubJobParams param, CancellationToken cancellationToken)
        {
            await stewardHubReloadService.ReloadAllSuggestionsAsync(cancellationToken);
        }
        public async Task ExecuteAsync(RefreshStewardHubJobParams param, PerformContext performContext, CancellationToken cancellationToken)
        {
            // Neither param nor performContext is read; the reload receives only the token.
            await stewardHubReloadService.ReloadAllSuggestionsAsync(cancellationToken);
        }
    }
}
