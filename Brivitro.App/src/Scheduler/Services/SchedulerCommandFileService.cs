/*
 * Produces the command-line file for a scheduled job, as its name and bytes, and wraps the outcome
 * in a Result. Job types outside the set that needs a generated file succeed with null data, so a
 * successful result with no data means nothing to attach. Generation is delegated to the injected
 * generator, and its FileName and CommandLineFileContent are read only after it reports success.
 */
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Tools.CommandLine.ImportCommand;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Shared.Tools.Utils;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Models;

#nullable enable
namespace Brivitro.App.Scheduler.Services;

public class SchedulerCommandFileService : ISchedulerCommandFileService
{
    private readonly ISchedulerCommandLineFileGenerator commandLineFileGenerator;

    public SchedulerCommandFileService(
        ISchedulerCommandLineFileGenerator commandLineFileGenerator) =>
        this.commandLineFileGenerator = commandLineFileGenerator;

    public Result<SchedulerCommandLineBasedJobParameters> Generate(
        IDatabaseRow databaseRow,
        JobType jobType,
        IJobParameters? jobParameters = null)
    {
        if (!TaskTypes.DatabaseTypesRequiringCommandLineFileGenerating.Contains(jobType))
        {
            return Result.Success((SchedulerCommandLineBasedJobParameters)null!);
        }

        try
        {
            var isGenerated =
                commandLineFileGenerator.CreateCommandLineFile(databaseRow, jobType, jobParameters);
            // A false return and a thrown exception become errors tagged with different control
            // names, so the message lands on the job type selector or on the database selector.
            if (isGenerated == false)
            {
                return Result.Error<SchedulerCommandLineBasedJobParameters>(
                    "jobTypeComboBoxEdit",
                    "The command line data for " + jobType.GetDescription() + " could not be generated.");
            }

            return Result.Success(new SchedulerCommandLineBasedJobParameters
            {
                FileContent = commandLineFileGenerator.CommandLineFileContent,
                FileName = commandLineFileGenerator.FileName
            });
        }
        catch (Exception exception)
        {
            return Result.Error<SchedulerCommandLineBasedJobParameters>(
                "databaseImageComboBoxEdit",
                exception.Message);
        }
    }
}
