/*
 * Builds executors for the steward hub refresh job. WithParameters ignores the raw data and sets
 * fresh parameters. It must still be called before Build, or the executor gets default parameters.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.Scheduler.Jobs.RefreshStewardHub
{
    public class RefreshStewardHubJobExecutorBuilder : JobExecutorBuilder<RefreshStewardHubJobParams>
    { 
        public override Scheduler.Enums.JobType JobType => Scheduler.Enums.JobType.RefreshStewardHub;

        public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
        {
            this.parameters = new RefreshStewardHubJobParams();
            return this;
        }
    }
}
