/*
 * Builds executors for the database-scoped lookup refresh job by turning raw scheduler parameters
 * into typed parameters. Repeatability, task id and Build come from the base builder, so
 * WithParameters has to run before Build.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId
{
    public class RefreshLookupsByDatabaseIdJobExecutorBuilder : JobExecutorBuilder<RefreshLookupsByDatabaseIdJobParams>
    {
        public override Scheduler.Enums.JobType JobType => Scheduler.Enums.JobType.RefreshLookupsByDatabaseId;

        public override IJobExecutorBuilder WithParameters(SchedulerJobParametersRawData parameters)
        {
            // Copies the database id and the command-line file's content and name out of the raw
            // data; calling this again replaces the earlier parameters.
            this.parameters = new RefreshLookupsByDatabaseIdJobParams(
                parameters.DatabaseId.Value,
                parameters.CommandLineBasedJobParameters.FileContent,
                parameters.CommandLineBasedJobParameters.FileName);
            return this;
        }
    }
}
