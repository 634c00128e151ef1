/*
 * Runs a multi-step wizard for adding scheduled tasks: one view hosts the views of five child
 * presenters (chooser, configurator, validator, data-quality configurator and schedule), and view
 * events drive each step. SetParameters loads the eligible databases into a shared list of rows,
 * and it must run before any step event because that list is null until then. Each later step
 * reads selection, configuration and task state from those rows and passes a filtered list to its
 * child presenter. On finish, every task that passed validation is built into an executor with one
 * shared repeatability model and executed against the Hangfire repository provider, while a
 * progress form is advanced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Enums;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.StewardHub.Services;
using Brivitro.CustomControls;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Presenters;

public sealed class SchedulerAddTasksPresenter : BasePresenter<ISchedulerAddTasksView>, ISchedulerAddTasksPresenter
{
    private readonly ISchedulerAddTasksChooserPresenter schedulerAddTasksChooserPresenter;
    private readonly ISchedulerAddTasksConfiguratorPresenter schedulerAddTasksConfiguratorPresenter;
    private readonly ISchedulerAddTasksValidatorPresenter schedulerAddTasksValidatorPresenter;
    private readonly ISchedulerAddTasksDataQualityConfiguratorPresenter schedulerAddTasksDataQualityPresenter;
    private readonly ITaskSchedulePresenter taskSchedulePresenter;
    private readonly IMapper mapper;
    private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
    private readonly ISchedulerTrackingService schedulerTrackingService;
    private readonly IJobExecutorDirector jobExecutorDirector;
    private readonly ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Null until SetParameters runs. The chooser receives this list itself, and the later steps
    /// filter it by IsSelected, ConfigurationCompleted and SelectedTasks.
    /// </summary>
    private List<SchedulerAddTasksRow> models;

    /// <summary>
    /// Set only when an executor is actually run. Every task shares one repeatability model, so
    /// once anything is added this is true exactly when that model is one-time.
    /// </summary>
    public bool OneTimeTasksAdded { get; private set; }
    /// <summary>
    /// Stays false if no executor could be built, even when the save loop processed tasks.
    /// </summary>
    public bool AnythingAdded { get; private set; }


    public SchedulerAddTasksPresenter(ISchedulerAddTasksView view,
        ISchedulerAddTasksChooserPresenter schedulerAddTasksChooserPresenter,
        ISchedulerAddTasksConfiguratorPresenter schedulerAddTasksConfiguratorPresenter,
        ISchedulerAddTasksValidatorPresenter schedulerAddTasksValidatorPresenter,
        ISchedulerAddTasksDataQualityConfiguratorPresenter schedulerAddTasksDataQualityPresenter,
        ITaskSchedulePresenter taskSchedulePresenter,
        IUnitOfWork unitOfWork,
        ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator,
        IMapper mapper,
        ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
        ISchedulerTrackingService schedulerTrackingService,
        IJobExecutorDirector jobExecutorDirector)
    {
        this.schedulerAddTasksChooserPresenter = schedulerAddTasksChooserPresenter;
        this.schedulerAddTasksConfiguratorPresenter = schedulerAddTasksConfiguratorPresenter;
        this.schedulerAddTasksValidatorPresenter = schedulerAddTasksValidatorPresenter;
        this.schedulerAddTasksDataQualityPresenter = schedulerAddTasksDataQualityPresenter;
        this.taskSchedulePresenter = taskSchedulePresenter;
        this.mapper = mapper;
        this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
        this.schedulerTrackingService = schedulerTrackingService;
        this.jobExecutorDirector = jobExecutorDirector;
        this.schedulerDatabaseTaskValidator = schedulerDatabaseTaskValidator;
        this.unitOfWork = unitOfWork;
        BindView(view);

        View.Setup(this.schedulerAddTasksChooserPresenter.GetView(), this.schedulerAddTasksConfiguratorPresenter.GetView(),
            this.schedulerAddTasksValidatorPresenter.GetView(), this.schedulerAddTasksDataQualityPresenter.GetView(), this.taskSchedulePresenter.GetView());
    }

    /// <summary>
    /// Each wizard step reaches this presenter only through these view events; the validation
    /// handlers just forward the result of the matching child presenter.
    /// </summary>
    protected override void BindEvents()
    {
        View.SetupConfigurator += SetupConfiguratorAsync;
        View.SetupValidator += SetupValidator;
        View.SetupDataQualityConfigurator += SetupDataQualityConfigurator;
        View.ValidateChooser += ValidateChooser;
        View.ValidateConfigurator += ValidateConfigurator;
        View.ValidateValidation += ValidateValidation;
        View.CheckIfAnyDataQualityTask += CheckIfAnyDataQualityTask;
        View.ValidateSchedule += ValidateSchedule;
        View.SaveRequested += SaveTasksOnFinishRequested;
    }

    private bool CheckIfAnyDataQualityTask()
    {
        return schedulerAddTasksConfiguratorPresenter.HasDataQualityTask();
    }


    /// <summary>
    /// Builds one row per eligible database and hands the chooser both the rows and the given
    /// database ids.
    /// </summary>
    public void SetParameters(List<int> databaseIds)
    {
        models = GetDatabases()
            .Select(x => new SchedulerAddTasksRow(x))
            .ToList();
        schedulerAddTasksChooserPresenter.SetParameters(models, databaseIds);
    }

    /// <summary>
    /// Keeps databases whose Type is null, empty or not the Job type string, projects them with the
    /// current license id as a mapping parameter and orders them by Title. The filter after
    /// AsEnumerable runs in memory. It drops manual databases and keeps only those the validator
    /// allows for at least one entry of TaskTypes.AllowedDatabaseTypes.
    /// </summary>
    private IEnumerable<SchedulerDatabaseModel> GetDatabases()
    {
        return unitOfWork.Database
            .Query()
            .Where(database => string.IsNullOrEmpty(database.Type) ||
                               (database.Type != ObjectTypeEnumExtensions.TypeToString(SharedObjectTypeEnum.ObjectType
                                   .Job)))
            .ProjectTo<SchedulerDatabaseModel>(mapper.ConfigurationProvider,
                new { currentLicenseId = StaticData.CurrentLicenseId })
            .OrderBy(database => database.Title)
            .AsEnumerable()
            .Where(database => !SharedDatabaseTypeEnum.IsManualDatabase(database.DatabaseType)
                               && TaskTypes.AllowedDatabaseTypes.Any(type => schedulerDatabaseTaskValidator.IsDatabaseAllowedToPerformTask(database, type))
            )
            .ToList();
    }

    private async Task SetupConfiguratorAsync(System.Threading.CancellationTokenSource cancellationTokenSource)
    {
        // The configurator gets a new list holding only the rows the chooser selected.
        await schedulerAddTasksConfiguratorPresenter.SetParametersAsync(models.Where(x => x.IsSelected).ToList(), cancellationTokenSource);
    }

    private void SetupValidator(System.Threading.CancellationTokenSource cancellationTokenSource)
    {
        // The validator only sees rows that are both selected and fully configured.
        schedulerAddTasksValidatorPresenter.SetParameters(models
            .Where(schedulerAddTasksRow => schedulerAddTasksRow.IsSelected &&
                                           schedulerAddTasksRow.ConfigurationCompleted)
            .ToList(), cancellationTokenSource);
    }

    private void SetupDataQualityConfigurator(System.Threading.CancellationTokenSource cancellationTokenSource)
    {
        // This is a narrower subset of the validator's rows: only those with at least one selected
        // task of type DataQuality.
        var selectedRows = models
            .Where(schedulerAddTasksRow =>
                schedulerAddTasksRow.IsSelected && schedulerAddTasksRow.ConfigurationCompleted &&
                schedulerAddTasksRow.SelectedTasks.Any(schedulerAddTasksValidatorRow =>
                    schedulerAddTasksValidatorRow.Type == JobType.DataQuality)
            ).ToList();
        schedulerAddTasksDataQualityPresenter.SetParameters(selectedRows, cancellationTokenSource);
    }

    private bool ValidateConfigurator()
    {
        return schedulerAddTasksConfiguratorPresenter.ValidateConfigurations();
    }

    private bool ValidateChooser()
    {
        return schedulerAddTasksChooserPresenter.ValidateSelection();
    }

    private bool ValidateValidation(System.Threading.CancellationTokenSource cancellationTokenSource)
    {
        return schedulerAddTasksValidatorPresenter.CheckIfWholeValidationPerformedAndAccepted(cancellationTokenSource);
    }

    private bool ValidateSchedule()
    {
        // Only IsSuccess is checked here, with the flag set to true. Saving asks again with false
        // and reads Data directly.
        return taskSchedulePresenter.GetRepeatabilityModel(true).IsSuccess;
    }

    private int SaveTasksOnFinishRequested()
    {
        int added = 0;
        // Gathers the tasks of every selected row and keeps only those whose validation result is
        // ValidationSucceeded. A null ValidationResult makes the comparison false, so tasks never
        // validated are skipped.
        var parameters = models.Where(x => x.IsSelected).SelectMany(x => x.SelectedTasks).ToList().Where(task => task.ValidationResult?.Data == ValidatorTaskState.ValidationSucceeded).ToList();
        var repeatability = taskSchedulePresenter.GetRepeatabilityModel(false).Data;
        // The progress form is sized to the number of tasks, and it is stepped once for each one,
        // whether or not its executor is built.
        ProgressWaitFormInvoker.SwitchWaitFormToProgress(parameters.Count);
        foreach (var parameter in parameters)
        {
            var executorModel = jobExecutorDirector.BuildValidatedExecutor(parameter.Parameters, parameter.Type, repeatability);
            // A null Data means the executor could not be built. That task is then skipped without
            // running, tracking or changing the flags.
            if (executorModel.Data != null)
            {
                executorModel.Data.Execute(schedulerHangfireRepositoryProvider);
                // Only recurring schedules are tracked; one-time tasks are executed but not
                // reported to the tracking service.
                if (repeatability is not OneTimeRepeatabilityModel)
                {
                    schedulerTrackingService.TrackAddNewTask(parameter.Type, repeatability);
                }
                OneTimeTasksAdded = repeatability is OneTimeRepeatabilityModel;
                AnythingAdded = true;
            }

            ProgressWaitFormInvoker.StepProgressWaitForm();
            // Counts every task the loop handled, including skipped ones. For example, three
            // validated tasks where one executor has null Data still return 3.
            added++;
        }
        return added;
    }
}
