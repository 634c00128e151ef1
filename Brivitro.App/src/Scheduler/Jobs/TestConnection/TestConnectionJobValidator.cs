/*
 * Checks test-connection job parameters and returns the first failing check as a Critical error.
 * The checks run in order: parameters present, DatabaseId set, database found, then command-line
 * content and file name. When all of them pass, IJobCommandValidator validates the file as
 * Xml.TestConnection. Every error here, including the null-parameters case, uses the
 * databaseImageComboBoxEdit key.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Scheduler.Jobs.ImportConnector;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.TestConnection
{
    public class TestConnectionJobValidator : IJobParamsValidator
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IJobCommandValidator jobCommandValidator;

        public TestConnectionJobValidator(IJobCommandValidator jobCommandValidator, IUnitOfWork unitOfWork)
        {
            this.jobCommandValidator = jobCommandValidator;
            this.unitOfWork = unitOfWork;
        }

        public JobType JobType => JobType.TestConnection;

        public Result Validate(SchedulerJobParametersRawData jobParams)
        {
            if (jobParams == null)
                return Result.Error("databaseImageComboBoxEdit", "Parameters are null", ErrorLevel.Critical);

            // This check must precede the cast below, because casting a null int? to int throws
            // InvalidOperationException.
            if (jobParams.DatabaseId == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source is not selected", ErrorLevel.Critical);

            if (unitOfWork.Database.Get((int)jobParams.DatabaseId) == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source not found", ErrorLevel.Critical);

            // When both values are null the connection-setup message is returned, under the same
            // key the other checks use; when only one is null, the checks below report it.
            if (jobParams.CommandLineBasedJobParameters.FileContent == null && jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("databaseImageComboBoxEdit", "Configure the connection.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileContent == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line data is not generated.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line file name is not filled.", ErrorLevel.Critical);

            return jobCommandValidator.Validate<Tools.CommandLine.Xml.TestConnection>(
                jobParams.CommandLineBasedJobParameters.FileContent,
                jobParams.CommandLineBasedJobParameters.FileName);
        }
    }
}
