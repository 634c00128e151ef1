/*
 * Builds executors for the keyword refresh job. Its parameters take nothing from the raw data, so
 * WithParameters ignores its argument and only creates empty parameters.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.Scheduler.Jobs.RefreshKeywords;

public class RefreshKeywordsJobExecutorBuilder : JobExecutorBuilder<RefreshKeywordsJobParams>
{
    public override Scheduler.Enums.JobType JobType => Scheduler.Enums.JobType.RefreshKeywords;

    public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
    {
        this.parameters = new RefreshKeywordsJobParams();
        return this;
    }
}
