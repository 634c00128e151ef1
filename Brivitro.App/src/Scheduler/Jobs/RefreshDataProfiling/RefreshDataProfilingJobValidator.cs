/*
 * Checks refresh-data-profiling job parameters and returns the first failing check as a Critical
 * error. When every check passes, the command file is validated through IJobCommandValidator as
 * Xml.RefreshProfiling. The constructor calls RefreshDataProfilingKillerSwitchMode before any
 * Validate call can run. Validate then checks, in order: parameters present, profiling enabled on
 * the manager service, DatabaseId set, database found, at least one profiling result stored for
 * it, and finally the command-line content and file name.
 */
using Hangfire.Server;
using Brivitro.App.Scheduler.Jobs.ImportConnector;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshDataProfiling;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;
using Brivitro.App.Tools.CommandLine;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Exceptions;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.Scheduler.Jobs.RefreshDataProfiling
{
    public class RefreshDataProfilingJobValidator : IJobParamsValidator
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IJobCommandValidator jobCommandValidator;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        /// <summary>
        /// Error text for a database that has no profiling data; a CRLF separates its two
        /// sentences.
        /// </summary>
        public const string NO_PROFILING_DATA_EXISTS_ERROR_MESSAGE = "The task requires the data to be profiled first.\r\nProfile the database using the Data Profiling feature in Brivitro Desktop.";

        public RefreshDataProfilingJobValidator(IJobCommandValidator jobCommandValidator, IUnitOfWork unitOfWork, IDataProfilingManagerService dataProfilingManagerService, IDataProfilingService dataProfilingService)
        {
            this.jobCommandValidator = jobCommandValidator;
            this.unitOfWork = unitOfWork;
            this.dataProfilingManagerService = dataProfilingManagerService;
            this.dataProfilingService = dataProfilingService;
            // Runs once per instance, during construction, so it always comes before Validate
            // reads ProfilingEnabled and ProfilingNoSave.
            this.dataProfilingService.RefreshDataProfilingKillerSwitchMode();
        }

        public JobType JobType => JobType.RefreshDataProfiling;

        public Result Validate(SchedulerJobParametersRawData jobParams)
        {
            if (jobParams == null)
                return Result.Error("", "Job parameters are null", ErrorLevel.Critical);

            // This check comes before every database check, so when profiling is off no database
            // lookup happens. ProfilingNoSave only chooses which of the two messages is returned.
            if (!dataProfilingManagerService.ProfilingEnabled)
            {
                if (!dataProfilingManagerService.ProfilingNoSave)
                    return Result.Error("databaseImageComboBoxEdit", "Data profiling is disabled", ErrorLevel.Critical);
                else
                    return Result.Error("databaseImageComboBoxEdit", "Saving profiling results is disabled", ErrorLevel.Critical);
            }

            // This check must precede the (int) casts below, because casting a null int? throws
            // InvalidOperationException.
            if (jobParams.DatabaseId == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source is not selected", ErrorLevel.Critical);

            if (unitOfWork.Database.Get((int)jobParams.DatabaseId) == null)
                return Result.Error("databaseImageComboBoxEdit", "Data source not found", ErrorLevel.Critical);

            // Runs only after the existence check, so a database that exists but has no profiling
            // data gets NO_PROFILING_DATA_EXISTS_ERROR_MESSAGE.
            if (!unitOfWork.Database.CheckAnyProfilingExists((int)jobParams.DatabaseId))
                return Result.Error("databaseImageComboBoxEdit", NO_PROFILING_DATA_EXISTS_ERROR_MESSAGE, ErrorLevel.Critical);

            // When both values are null the connection-setup error is returned; when only one is
            // null, the targeted checks below report it.
            if (jobParams.CommandLineBasedJobParameters.FileContent == null && jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("configureDataSourceConnectionButton", "Configure the connection.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileContent == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line data is not generated.", ErrorLevel.Critical);

            if (jobParams.CommandLineBasedJobParameters.FileName == null)
                return Result.Error("databaseImageComboBoxEdit", "The command line file name is not filled.", ErrorLevel.Critical);

            return jobCommandValidator.Validate<Tools.CommandLine.Xml.RefreshProfiling>(
                    jobParams.CommandLineBasedJobParameters.FileContent,
                    jobParams.CommandLineBasedJobParameters.FileName);
        }
    }
}
