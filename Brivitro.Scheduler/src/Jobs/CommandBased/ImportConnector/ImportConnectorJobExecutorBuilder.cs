/*
 * Builder for the ImportConnector job that copies the database id, command file content and file
 * name from raw scheduler data into its parameters and returns itself for chaining. A missing
 * DatabaseId or CommandLineBasedJobParameters throws.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Jobs.CommandBased.ImportConnector;

public class ImportConnectorJobExecutorBuilder : JobExecutorBuilder<ImportConnectorJobParams>
{
    public override JobType JobType => JobType.ImportConnector;

    public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
    {
        this.parameters = new ImportConnectorJobParams(
            parameters.DatabaseId!.Value,
            parameters.CommandLineBasedJobParameters!.FileContent!,
            parameters.CommandLineBasedJobParameters!.FileName!);
        return this;
    }
}
