/*
 * Builder for the DataQuality job that copies the database id, command file content and file name
 * from raw scheduler data into its parameters and returns itself. A missing DatabaseId or
 * CommandLineBasedJobParameters throws.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Jobs.CommandBased.DataQuality;
public class DataQualityJobExecutorBuilder : JobExecutorBuilder<DataQualityJobParams>
{
    public override JobType JobType => JobType.DataQuality;

    public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
    {
        this.parameters = new DataQualityJobParams(
            parameters.DatabaseId!.Value,
            parameters.CommandLineBasedJobParameters!.FileContent!,
            parameters.CommandLineBasedJobParameters!.FileName!);
        return this;
    }
}
