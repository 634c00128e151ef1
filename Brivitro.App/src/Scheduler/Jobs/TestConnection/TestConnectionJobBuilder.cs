/*
 * Turns a data source row into a ready-to-run connection-test executor. It rejects interactive
 * authentication and describes a one-time job starting now. It asks the command file service for a
 * command file and attaches that file to the job parameters. It then runs the validator for the
 * job type. Every failure comes back as an error Result with a null executor, and no executor is
 * created. On success the file content and name go into TestConnectionJobParams, which
 * TestConnectionJob passes on to the command import call.
 */
using System;
using Brivitro.App.Scheduler.Services;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs.TestConnection;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Services;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.TestConnection
{
    public class TestConnectionJobBuilder : ITestConnectionJobBuilder
    {
        private readonly ISchedulerCommandFileService commandFileService;
        private readonly IJobValidatorFactory jobValidatorFactory;

        public TestConnectionJobBuilder(ISchedulerCommandFileService commandFileService, IJobValidatorFactory jobValidatorFactory)
        {
            this.commandFileService = commandFileService;
            this.jobValidatorFactory = jobValidatorFactory;
        }

        public Result<TestConnectionJobExecutor> Build(IDatabaseRow database)
        {
            // SSH details are marked as having a saved password and certificate before the command
            // file is generated.
            if (database?.SSHConnectionDetails != null)
            {
                database.SSHConnectionDetails.IsPasswordSaved = true;
                database.SSHConnectionDetails.IsCertSaved = true;
            }

            // This check comes before any job data or file is produced, so a data source that
            // needs interactive sign-in gets an error result and nothing else.
            if (database.IsUsingInteractiveAuthentication())
            {
                return Result.Error<TestConnectionJobExecutor>(null, "Interactive authentication is not supported in scheduler.", ErrorLevel.Error);
            }

            var jobType = JobType.TestConnection;
            // The raw job has no id yet. It holds the database id and a OneTime repeatability that
            // starts at DateTime.Now in the local time zone.
            var schedulerJobData = new SchedulerJobRawData(null, jobType,
                new SchedulerJobParametersRawData(database.Id.Value, null), new SchedulerJobRepeatabilityRawData(
                    JobRepeatability.OneTime,
                    null,
                    null,
                    null,
                    null,
                    null,
                    DateTime.Now,
                    TimeZoneInfo.Local));

            var commandFileResult = commandFileService.Generate(database, jobType);
            if (commandFileResult.IsFailure)
            {
                // Result.From carries the generator's failure, with its message and level, through
                // to the caller under the executor's result type.
                return Result.From<TestConnectionJobExecutor>(commandFileResult, null);
            }
            
            // The generated command file has to be in ParametersData before validation, because
            // the validator receives that object.
            schedulerJobData.ParametersData.CommandLineBasedJobParameters = commandFileResult.Data;

            // The validator is picked by job type, here always TestConnection.
            var validateResult = jobValidatorFactory.GetValidator(schedulerJobData.JobType).Validate(schedulerJobData.ParametersData);
            if (validateResult.IsFailure)
            {
                return Result.From<TestConnectionJobExecutor>(validateResult, null);
            }

            // The executor parameters hold the database id and the file content and name that the
            // job will execute.
            var jobParams = new TestConnectionJobParams(database.Id.Value, commandFileResult.Data.FileContent, commandFileResult.Data.FileName);
            return Result.Success(new TestConnectionJobExecutor().WithParameters(jobParams));
        }
    }
}
