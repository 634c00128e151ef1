/*
 * Checks import-connector job parameters before scheduling and returns the first failing check as
 * a Critical Result.Error. The checks run in this order: parameters present, DatabaseId set,
 * database found through the unit of work, then command-line content and file name. When all of
 * them pass, the injected IJobCommandValidator parses the file as Xml.Import and decides the
 * result.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Scheduler.Jobs.CommandBased.ImportConnector;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.ImportConnector
{
    public class ImportConnectorJobValidator : IJobParamsValidator
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IJobCommandValidator jobCommandValidator;

        public ImportConnectorJobValidator(IJobCommandValidator jobCommandValidator, IUnitOfWork unitOfWork)
        {
            this.jobCommandValidator = jobCommandValidator;
            this.unitOfWork = unitOfWork;
        }

        public JobType JobType => JobType.ImportConnector;

        public Result Validate(SchedulerJobParametersRawData jobParams)
        {
            if (jobParams == null)
                return Result.Error("", "Job parameters cannot be null.", ErrorLevel.Critical);

            // This check must come before the lookup below, because casting a null int? to int
            // throws InvalidOperationException.
            if (jobParams.DatabaseId == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source is not selected", ErrorLevel.Critical);

            if (unitOfWork.Database.Get((int)jobParams.DatabaseId) == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source not found", ErrorLevel.Critical);

            // When both values are missing the connection-setup error is returned. When only one
            // is missing, one of the specific checks below catches it: content null with a name
            // set yields "The command line data is not generated."
            if (jobParams.CommandLineBasedJobParameters.FileContent == null && jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("configureDataSourceConnectionButton", "Configure the connection.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileContent == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line data is not generated.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line file name is not filled.", ErrorLevel.Critical);

            // Reached only when content and name are both non-null, so the command validator
            // always gets two values.
            return jobCommandValidator.Validate<Tools.CommandLine.Xml.Import>(
                    jobParams.CommandLineBasedJobParameters.FileContent,
                    jobParams.CommandLineBasedJobParameters.FileName);
        }
    }
}
