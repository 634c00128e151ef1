/*
 * Builder for the RefreshDataProfiling job that copies the database id, command file content and
 * file name from raw scheduler data into its parameters and returns itself. A missing DatabaseId
 * or CommandLineBasedJobParameters throws.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Jobs.CommandBased.RefreshDataProfiling;

public class RefreshDataProfilingJobExecutorBuilder : JobExecutorBuilder<RefreshDataProfilingJobParams>
{
    public override JobType JobType => JobType.RefreshDataProfiling;

    public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
    {
        this.parameters = new RefreshDataProfilingJobParams(parameters.DatabaseId!.Value, parameters.CommandLineBasedJobParameters!.FileContent!, parameters.CommandLineBasedJobParameters!.FileName!);
        return this;
    }
}
