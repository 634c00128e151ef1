/*
 * Validates each selected scheduler task of the given rows, then decides with the user whether the
 * results allow saving. SetParameters stores the rows, sets up the view with the distinct task
 * types and validates every row at once behind a progress form.
 * CheckIfWholeValidationPerformedAndAccepted must follow it, because it reads the same stored
 * rows: it validates again any row with a task still lacking a result, then counts successes to
 * return a decision. For each task, ValidateTask runs its checks in a fixed order, and the first
 * failure stores an error result with a state and stops. Job parameters are attached to a task
 * only when every check passes.
 */
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Enums;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.CustomControls;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerAddTasksValidatorPresenter : Brivitro.App.Presenters.BasePresenter<ISchedulerAddTasksValidatorView>, ISchedulerAddTasksValidatorPresenter
    {
        private readonly ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator;
        private readonly IGeneralMessageBoxesService generalMessageBoxesService;
        private readonly ISchedulerCommandFileService schedulerCommandFileService;
        private readonly IJobExecutorDirector jobExecutorDirector;
        /// <summary>
        /// Set by SetParameters and read by both validation passes, so it stays null until
        /// SetParameters has been called.
        /// </summary>
        private List<SchedulerAddTasksRow> models;

        public SchedulerAddTasksValidatorPresenter(ISchedulerAddTasksValidatorView schedulerAddTasksValidatorView,
            ISchedulerCommandFileService schedulerCommandFileService, IJobExecutorDirector jobExecutorDirector,
            ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator,
            IGeneralMessageBoxesService generalMessageBoxesService)
        {
            this.schedulerCommandFileService = schedulerCommandFileService;
            this.jobExecutorDirector = jobExecutorDirector;
            this.schedulerDatabaseTaskValidator = schedulerDatabaseTaskValidator;
            this.generalMessageBoxesService = generalMessageBoxesService;

            BindView(schedulerAddTasksValidatorView);
        }

        public void SetParameters(List<SchedulerAddTasksRow> models, CancellationTokenSource cancellationTokenSource)
        {
            this.models = models;
            // Example: two rows that both select DataQuality give a single DataQuality entry for
            // the view.
            var selectedTaskTypes = models
                .SelectMany(x => x.SelectedTasks.Select(a => a.Type))
                .Distinct()
                .ToList();

            View.Setup(this.models, selectedTaskTypes);
            // Validation runs synchronously here, so a cancellation requested on the token
            // surfaces as an exception out of SetParameters.
            ValidateAllTasks(cancellationTokenSource);
        }

        protected override void BindEvents()
        {
        }

        /// <returns>True if confirmed, or if there are no validation errors found.</returns>
        public bool CheckIfWholeValidationPerformedAndAccepted(CancellationTokenSource cancellationTokenSource)
        {
            // Picks rows where at least one task has a null ValidationResult. Rows whose tasks all
            // have a result, whether success or failure, are not validated again.
            var modelsWithValidationErrors = models
                .Where(x => x.SelectedTasks.Any(task => task.ValidationResult == null))
                .ToList();

            ProgressWaitFormInvoker.SwitchWaitFormToProgress(modelsWithValidationErrors.Count,
                "Validating tasks, please wait...");

            foreach (var modelWithValidationError in modelsWithValidationErrors)
            {
                // A null token source means this pass cannot be cancelled.
                if (cancellationTokenSource != null)
                    cancellationTokenSource.Token.ThrowIfCancellationRequested();

                ValidateRow(modelWithValidationError);
                ProgressWaitFormInvoker.StepProgressWaitForm();
            }

            // Counting is done per task, not per row, across every row.
            var allTasksAmount = models
                .SelectMany(x => x.SelectedTasks)
                .ToList();

            var successfullyValidatedTasks = allTasksAmount
                .Where(task => task.ValidationResult is { Data: ValidatorTaskState.ValidationSucceeded })
                .ToList();

            if (!successfullyValidatedTasks.Any())
            {
                // The progress form is closed before the message box is shown.
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                generalMessageBoxesService.ShowError(
                    "None of the declared tasks are validated successfully. There is nothing to save.",
                    "No tasks for saving", View);
                return false;
            }

            // Example: 5 tasks with 3 succeeded leads to the question; only Yes lets the method
            // return true.
            if (allTasksAmount.Count > successfullyValidatedTasks.Count)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                var dialogResult =
                    generalMessageBoxesService.ShowQuestion(
                        $"Some tasks are not validated successfully and they won't be added.\r\nAre you sure you want to continue?",
                        "Some tasks will not be added", MessageBoxButtons.YesNo, View);

                if (dialogResult.DialogResult != DialogResult.Yes)
                    return false;
            }

            // Reached when every task succeeded or when the user answered Yes.
            return true;
        }

        private void ValidateAllTasks(CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                // The progress has one step per row.
                ProgressWaitFormInvoker.SwitchWaitFormToProgress(models.Count);

                foreach (var model in models)
                {
                    if (cancellationTokenSource != null)
                        cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    ValidateRow(model);
                    ProgressWaitFormInvoker.StepProgressWaitForm();
                }
            }
            finally
            {
                // In the finally block, so the view is refreshed even after a cancellation or a
                // failure part way through.
                View.RefreshView();
            }
        }

        private void ValidateRow(SchedulerAddTasksRow row)
        {
            try
            {
                // The finally block sets this back to true on every exit, including the early
                // return for an incomplete configuration and any exception.
                row.ValidationCompleted = false;

                // A row without a completed configuration keeps its tasks as they are; only its
                // display is refreshed.
                if (!row.ConfigurationCompleted)
                {
                    View.RefreshRow(row);
                    return;
                }

                foreach (var task in row.SelectedTasks)
                {
                    ValidateTask(task, row);
                }
            }
            finally
            {
                row.ValidationCompleted = true;
            }
        }

        private void ValidateTask(SchedulerAddTasksValidatorTaskRow task, SchedulerAddTasksRow row)
        {
            // If DatabaseRow is null, the method returns right after this call and stores no new
            // result.
            task.ClearValidation();

            if (row.DatabaseRow is null)
                return;

            // Checks run in order: data source permission, authentication type, command file
            // generation, then executor building.
            if (!schedulerDatabaseTaskValidator.IsDatabaseAllowedToPerformTask(row.SchedulerDatabaseModel, task.Type))
            {
                task.ValidationResult = Result.Error(null, "This task is not allowed for this data source.")
                    .From<ValidatorTaskState?>(ValidatorTaskState.TaskNotAllowed);
                return;
            }

            if (row.DatabaseRow.IsUsingInteractiveAuthentication())
            {
                task.ValidationResult = Result.Error(null, "Interactive authentication is not supported in scheduler.")
                    .From<ValidatorTaskState?>(ValidatorTaskState.TaskNotAllowed);
                return;
            }

            // The second argument starts as null; the command-line parameters are assigned after
            // the command file is generated.
            var jobParameters =
                new SchedulerJobParametersRawData(row.SchedulerDatabaseModel.Id, null);

            // Only DataQuality gets extra parameters, built from the row's Severity; every other
            // type passes null to Generate.
            var taskType = task.Type switch
            {
                JobType.DataQuality => new DataQualityJobParameters(row.Severity),
                _ => null
            };

            var commandFileResult = schedulerCommandFileService
                .Generate(row.DatabaseRow, task.Type, taskType);
            if (commandFileResult.IsFailure)
            {
                task.ValidationResult = commandFileResult.From<ValidatorTaskState?>(ValidatorTaskState.ValidationFailed);
                return;
            }

            jobParameters.CommandLineBasedJobParameters = commandFileResult.Data;

            // A one-time schedule at the current local time is supplied only so that the executor
            // can be built and checked. The built executor is not kept.
            var validationResult = jobExecutorDirector
                .BuildValidatedExecutor(jobParameters, task.Type, new Brivitro.Scheduler.Models.JobRepeatability.OneTimeRepeatabilityModel(DateTime.Now, TimeZoneInfo.Local));

            if (validationResult.IsFailure)
            {
                task.ValidationResult = validationResult.From<ValidatorTaskState?>(ValidatorTaskState.ValidationFailed);
                return;
            }

            // Parameters are stored on the task only after every check has passed.
            task.Parameters = jobParameters;
            task.ValidationResult = Result.Success<ValidatorTaskState?>(ValidatorTaskState.ValidationSucceeded);
        }
    }
}
