/*
 * Checks refresh-lookups job parameters and returns the first failing check as a Critical
 * Result.Error. The checks run in order: parameters present, DatabaseId set, database found
 * through the unit of work, then command-line content and file name. Once all of them pass,
 * IJobCommandValidator validates the file as Xml.RefreshLookups, and its result is returned.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Scheduler.Jobs.ImportConnector;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.RefreshLookupsByDatabaseId
{
    public class RefreshLookupsByDatabaseIdJobValidator : IJobParamsValidator
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IJobCommandValidator jobCommandValidator;

        public RefreshLookupsByDatabaseIdJobValidator(IJobCommandValidator jobCommandValidator, IUnitOfWork unitOfWork)
        {
            this.jobCommandValidator = jobCommandValidator;
            this.unitOfWork = unitOfWork;
        }

        public JobType JobType => JobType.RefreshLookupsByDatabaseId;

        public Result Validate(SchedulerJobParametersRawData jobParams)
        {
            if (jobParams == null)
                return Result.Error("", "Job parameters are null", ErrorLevel.Critical);

            // This check must run before the lookup below, because casting a null int? to int
            // throws InvalidOperationException.
            if (jobParams.DatabaseId == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source is not selected", ErrorLevel.Critical);

            if (unitOfWork.Database.Get((int)jobParams.DatabaseId) == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source not found", ErrorLevel.Critical);

            // When both values are null the connection-setup error is returned. When exactly one
            // is null, a specific check below reports it: name null with content set yields "The
            // command line file name is not filled."
            if (jobParams.CommandLineBasedJobParameters.FileContent == null && jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("configureDataSourceConnectionButton", "Configure the connection.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileContent == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line data is not generated.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line file name is not filled.", ErrorLevel.Critical);

            // Reached only when content and name are both non-null, so the command validator
            // decides the outcome.
            return jobCommandValidator.Validate<Tools.CommandLine.Xml.RefreshLookups>(
                    jobParams.CommandLineBasedJobParameters.FileContent,
                    jobParams.CommandLineBasedJobParameters.FileName);
        }
    }
}
