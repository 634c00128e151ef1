/*
 * Drives the dialog for adding or editing a scheduler task. SetParameters loads the eligible data
 * sources and any stored command file, then sets up the view. View events then re-filter data
 * sources by task type, open the connection dialog to generate a new command file, or drop the
 * stored file when the data source changes. The command file in
 * schedulerCommandLineBasedJobParameters is the state these handlers share; Save writes it into
 * the task row, validates, builds the job and executes it against the Hangfire repository
 * provider. SetParameters must run before the handlers, which read the data source list it loads.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Helpers;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Helpers.Extensions;
using Brivitro.Resources;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Scheduler.Services;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Presenters;

public sealed class SchedulerNewJobPresenter : BasePresenter<ISchedulerNewJobView>, ISchedulerNewJobPresenter
{
    private readonly IGeneralMessageBoxesService generalMessageBoxesService;
    private readonly IUnitOfWork unitOfWork;
    private readonly ISchedulerJobValidator schedulerJobValidator;
    private readonly IJobBuilderFactory jobBuilderFactory;
    private readonly IJobValidatorFactory jobValidatorFactory;
    private readonly ITaskSchedulePresenter taskSchedulePresenter;
    private readonly ISchedulerCommandFileService schedulerCommandFileService;
    private readonly IMapper mapper;
    private readonly ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator;
    private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
    private readonly ISchedulerTaskTypesProvider schedulerTaskTypesProvider;
    private readonly ISchedulerTrackingService schedulerTrackingService;
    private readonly IPresenterProvider presenterProvider;
    private readonly IDatabaseRowFromCommandLineFileParser databaseRowFromCommandLineFileParser;
    private readonly ISchedulerDatabaseValidator schedulerDatabaseValidator;
    private readonly ICommandFromCommandLineFileParser commandFromCommandLineFileParser;

    /// <summary>
    /// Set only at the end of a successful Save, together with AddedOrRefreshedTaskId and
    /// IsOneTimeTask, so callers can check them after the dialog closes.
    /// </summary>
    public bool TaskAddedOrRefreshed { get; private set; }
    public string AddedOrRefreshedTaskId { get; private set; }
    public bool IsOneTimeTask { get; private set; }

    /// <summary>
    /// Save resets the view flag to false, so Close does not prompt again after a successful save.
    /// </summary>
    private bool AnythingModified => View.AnythingModified;

    /// <summary>
    /// Command file for the task: copied from the raw data in SetParameters, replaced after a
    /// successful connection configuration, cleared when the data source changes, and written into
    /// the task row by Save.
    /// </summary>
    private SchedulerCommandLineBasedJobParameters schedulerCommandLineBasedJobParameters;
    /// <summary>
    /// Full eligible list from SetParameters; TaskTypeChanged always filters from this list, never
    /// from what the view currently shows.
    /// </summary>
    private IList<SchedulerDatabaseModel> databases;

    public SchedulerNewJobPresenter(ISchedulerNewJobView editorView,
                                    ISchedulerJobValidator schedulerJobValidator,
                                    ISchedulerDatabaseValidator schedulerDatabaseValidator,
                                    IGeneralMessageBoxesService generalMessageBoxesService,
                                    IUnitOfWork unitOfWork,
                                    IJobBuilderFactory jobBuilderFactory,
                                    IJobValidatorFactory jobValidatorFactory,
                                    ITaskSchedulePresenter taskSchedulePresenter, 
                                    ISchedulerCommandFileService schedulerCommandFileService,
                                    IMapper mapper,
                                    ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator,
                                    ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
                                    ISchedulerTaskTypesProvider schedulerTaskTypesProvider,
                                    ISchedulerTrackingService schedulerTrackingService,
                                    IPresenterProvider presenterProvider,
                                    IDatabaseRowFromCommandLineFileParser databaseRowFromCommandLineFileParser,
                                    ICommandFromCommandLineFileParser commandFromCommandLineFileParser)
    {
        this.generalMessageBoxesService = generalMessageBoxesService;
        this.unitOfWork = unitOfWork;
        this.jobBuilderFactory = jobBuilderFactory;
        this.jobValidatorFactory = jobValidatorFactory;
        this.taskSchedulePresenter = taskSchedulePresenter;
        this.schedulerCommandFileService = schedulerCommandFileService;
        this.mapper = mapper;
        this.schedulerDatabaseTaskValidator = schedulerDatabaseTaskValidator;
        this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
        this.schedulerTaskTypesProvider = schedulerTaskTypesProvider;
        this.schedulerTrackingService = schedulerTrackingService;
        this.presenterProvider = presenterProvider;
        this.databaseRowFromCommandLineFileParser = databaseRowFromCommandLineFileParser;
        this.schedulerJobValidator = schedulerJobValidator;
        this.schedulerDatabaseValidator = schedulerDatabaseValidator;
        this.commandFromCommandLineFileParser = commandFromCommandLineFileParser;
        BindView(editorView);
    }

    /// <summary>
    /// A null schedulerJobRaw means a new task: no command file is loaded, the parameters passed to
    /// the view stay null and the title reads as "add".
    /// </summary>
    public void SetParameters(SchedulerJobRawData schedulerJobRaw)
    {
        // Rows with an empty type are kept by the first filter; the manual-database check and the
        // per-task-type validator run in memory after AsEnumerable, and a database survives only
        // if at least one allowed task type accepts it.
        databases = unitOfWork.Database
                              .Query()
                              .Where(database => string.IsNullOrEmpty(database.Type) || database.Type != SharedObjectTypeEnum.ObjectType.ConfluenceApiDatabase.TypeToString())
                              .ProjectTo<SchedulerDatabaseModel>(mapper.ConfigurationProvider, new { LicenseId = StaticData.CurrentLicenseId })
                              .OrderBy(database => database.Title)
                              .AsEnumerable()
                              .Where(database => !SharedDatabaseTypeEnum.IsManualDatabase(database.DatabaseType)
                                                 && TaskTypes.AllowedDatabaseTypes.Any(type => schedulerDatabaseTaskValidator.IsDatabaseAllowedToPerformTask(database, type)))
                              .ToList();

        // Refreshed right before the allowed task types are read from the same provider.
        schedulerTaskTypesProvider.RefreshDataProfilingKillerSwitchMode();
        var allowedTaskTypes = schedulerTaskTypesProvider.GetAllowedTasksTypes();
        IJobParameters parameters = null;
        if (schedulerJobRaw != null)
        {
            // The null-conditional reads leave both fields null when the raw data has no command
            // file, so the field is then non-null but empty.
            schedulerCommandLineBasedJobParameters = new SchedulerCommandLineBasedJobParameters()
            {
                FileContent = schedulerJobRaw.ParametersData?.CommandLineBasedJobParameters?.FileContent,
                FileName = schedulerJobRaw.ParametersData?.CommandLineBasedJobParameters?.FileName
            };
            // Only a Data Quality command preloads view parameters (its severity); any other
            // parsed command leaves parameters null.
            if (commandFromCommandLineFileParser.Parse(
                schedulerCommandLineBasedJobParameters.FileName, 
                schedulerCommandLineBasedJobParameters.FileContent)
                is Tools.CommandLine.Xml.DataQuality dataQuality)
            {
                parameters = new DataQualityJobParameters(dataQuality.Severity);
            }
        }
        View.Setup(taskSchedulePresenter.GetView(), databases, allowedTaskTypes, parameters);
        View.SchedulerJobRawData = schedulerJobRaw;
        SetFormTitle(schedulerJobRaw);
    }

    private void SetFormTitle(SchedulerJobRawData schedulerJobRaw)
    {
        string title = Strings.ShedulerTask_Add;
        if (schedulerJobRaw != null)
        {
            title = Strings.ShedulerTask_Edit;
        }

        View.SetTitle(title);
    }

    protected override void BindEvents()
    {
        View.SaveEvent += Save;
        View.OnClose += Close;
        View.FilePathChanged += FilePathChanged;
        View.DatabaseChanged += DatabaseChanged;
        View.TaskTypeChanged += TaskTypeChanged;
        View.DataSourceConnectionConfigurationRequested += DataSourceConnectionConfigurationRequested;
    }

    private void TaskTypeChanged()
    {
        // Without a selected type there is nothing to filter by, so the database list in the view
        // is left as it was.
        if (!View.SchedulerJobRawData.JobType.HasValue)
        {
            return;
        }

        var filteredDatabases = schedulerDatabaseTaskValidator.FilterAllowedDatabases(databases, View.SchedulerJobRawData.JobType.Value);
        View.SetupDatabases(filteredDatabases);
    }

    public override void ShowForm()
    {
        // When the structure check fails, the form is never shown; the warning text receives
        // Environment.NewLine as its format argument.
        if (!schedulerDatabaseValidator.ValidateDatabaseStructure())
        {
            generalMessageBoxesService.ShowWarning(string.Format(Strings.SchedulerDatabaseValidation_Required_Tables_Missing, Environment.NewLine), Strings.SchedulerDatabaseValidation_Required_Tables_Missing_Title, View);
            return;
        }
        base.ShowForm();
    }

    private void DataSourceConnectionConfigurationRequested()
    {
        // The connection dialog needs both a data source and a task type; if either is missing,
        // the request is ignored without a message.
        if (!View.SchedulerJobRawData.ParametersData.DatabaseId.HasValue
            || !View.SchedulerJobRawData.JobType.HasValue)
        {
            return;
        }

        var databaseId = View.SchedulerJobRawData.ParametersData.DatabaseId.Value;
        var jobType = View.SchedulerJobRawData.JobType.Value;

        var idProviderPresenter = presenterProvider.GetPresenter<IDatabaseConnectionProviderPresenter, IDatabaseConnectionProviderView>().Value;

        var databaseData = unitOfWork.Database.Query()
            .Where(database => database.DatabaseId == databaseId)
            .Select(database => new
            {
                database.DatabaseId,
                database.Title,
                database.Type
            })
            .FirstOrDefault();
        if (databaseData is null)
        {
            View.SetError("configureDataSourceConnectionButton", "The selected data source was not found in the repository.", ErrorLevel.Error);
            return;
        }

        // Null when adding or after the data source changed, so the dialog then opens without a
        // previous connection to prefill.
        var databaseRow = ParseDatabaseRowFromCmdFileContent();
        idProviderPresenter.SetParameters(
            databaseData.DatabaseId, databaseData.Title, SharedDatabaseTypeEnum.StringToType(databaseData.Type), databaseRow, jobType == JobType.RefreshDataProfiling);

        idProviderPresenter.ShowForm();
        // A null row means the dialog ended without a connection;
        // schedulerCommandLineBasedJobParameters is untouched, so an edited task keeps its old
        // command file, which the warning states.
        var connectionRow = idProviderPresenter.GetDatabaseRow();

        if (connectionRow is null)
        {
            if (View.IsEditing)
            {
                View.SetError("configureDataSourceConnectionButton", "The reconfiguration was not completed. The previous configuration will be kept.", ErrorLevel.Warning);
            }
            else
            {
                View.SetError("configureDataSourceConnectionButton", "The configuration was not performed.", ErrorLevel.Error);
            }

            return;
        }

        // Generated with null job parameters; Save regenerates Data Quality files with the view's
        // parameters. On failure the stored file is kept and the errors are shown.
        var commandGenerationResult = schedulerCommandFileService.Generate(connectionRow, jobType, null);
        if (commandGenerationResult.IsFailure)
        {
            SetErrors(commandGenerationResult);
            return;
        }

        // From here Save will write this newly generated file into the task row.
        this.schedulerCommandLineBasedJobParameters = commandGenerationResult.Data;

        // Only a warning: the new command file is already stored at this point.
        if (ConnectionTypeService.GetConnectionType(connectionRow) == "WINDOWS_AUTHENTICATION")
        {
            View.SetError(
                "configureDataSourceConnectionButton",
                "The connection string is using Windows Authentication.\r\n" +
                "Please make sure that the account used by the Agent service has access to the database.",
                ErrorLevel.Warning);
        }
    }

    private DatabaseRow ParseDatabaseRowFromCmdFileContent()
    {
        // When adding, or once the data source has changed, there is no stored command file to parse.
        if (!View.IsEditing || schedulerCommandLineBasedJobParameters is null)
        {
            return null;
        }

        // Rebuilds the connection row from the stored command file so the connection dialog can
        // show the current settings.
        var databaseRow = databaseRowFromCommandLineFileParser.Parse(schedulerCommandLineBasedJobParameters.FileName, schedulerCommandLineBasedJobParameters.FileContent);
        return databaseRow;
    }

    private void DatabaseChanged()
    {
        // Forgets the command file because it belongs to the previous data source;
        // ParseDatabaseRowFromCmdFileContent then returns null and Save writes nulls unless a new
        // connection is configured.
        schedulerCommandLineBasedJobParameters = null;
    }

    private void FilePathChanged()
    {
        // Only failures reach the view; a successful check does not clear errors shown earlier.
        var validationResult = schedulerJobValidator.ValidateCommandFilePath(View.SchedulerJobRawData);
        if (validationResult.IsFailure)
        {
            SetErrors(validationResult);
        }
    }

    /// <summary>
    /// Returns whether the dialog may close. Yes closes only if Save succeeds, No discards the
    /// changes and closes, and Cancel or a dismissed box keeps the dialog open.
    /// </summary>
    public bool Close()
    {
        if (!AnythingModified)
        {
            return true;
        }

        DialogResult? result = generalMessageBoxesService.ShowQuestion("Scheduler task has been changed, would you like to save these changes?", "Scheduler task has been changed", MessageBoxButtons.YesNoCancel, View).DialogResult;
        if (result == DialogResult.Yes)
        {
            return Save();
        }

        if (result == DialogResult.None || result == DialogResult.Cancel)
        {
            return false;
        }

        return true;
    }

    public bool Save()
    {
        var taskRow = View.SchedulerJobRawData;
        // Copies the shared command file into the row first, so an empty field yields null file
        // name and content in the saved task.
        taskRow.ParametersData.CommandLineBasedJobParameters.FileContent = this.schedulerCommandLineBasedJobParameters?.FileContent;
        taskRow.ParametersData.CommandLineBasedJobParameters.FileName = this.schedulerCommandLineBasedJobParameters?.FileName;
        if (!taskRow.JobType.HasValue)
        {
            View.SetError("jobTypeComboBoxEdit", "Task type is not selected.", ErrorLevel.Error);
            return false;
        }

        // Data Quality tasks get their command file regenerated with the parameters now in the
        // view (for example a changed severity), reusing the connection parsed from the stored
        // file, or null if there is none.
        if (taskRow.JobType.Value == JobType.DataQuality && View.JobParameters != null)
        {
            var refreshCmdFileResult = schedulerCommandFileService.Generate(
                this.schedulerCommandLineBasedJobParameters is null
                    ? null
                    : databaseRowFromCommandLineFileParser.Parse(this.schedulerCommandLineBasedJobParameters.FileName, this.schedulerCommandLineBasedJobParameters.FileContent),
                JobType.DataQuality, View.JobParameters);
            // On failure no error is shown and the row keeps the file copied above.
            if (!refreshCmdFileResult.IsFailure)
            {
                taskRow.ParametersData.CommandLineBasedJobParameters = refreshCmdFileResult.Data;
            }
        }

        // Each job type has its own validator, applied to the parameters that now include the
        // command file.
        var taskValidationResult = jobValidatorFactory.GetValidator(taskRow.JobType).Validate(taskRow.ParametersData);
        if (taskValidationResult.IsFailure)
        {
            SetErrors(taskValidationResult);
            return false;
        }

        var repeatabilityResult = taskSchedulePresenter.GetRepeatabilityModel(true);
        // A null or failed schedule result stops the save without further errors from this method.
        if (repeatabilityResult == null || repeatabilityResult.IsFailure)
        {
            return false;
        }

        IRepeatabilityModel repeatabilityModel = repeatabilityResult.Data;

        var jobExecutorBuilder = jobBuilderFactory.GetBuilder(taskRow.JobType)
            .WithRepeatability(repeatabilityModel)
            .WithParameters(taskRow.ParametersData);
        // A task id is present when editing, so the job is built for the existing task rather than
        // as a new one.
        if (taskRow.TaskId != null)
        {
            jobExecutorBuilder = jobExecutorBuilder.WithTaskId(taskRow.TaskId);
        }

        var jobExecutor = jobExecutorBuilder.Build();

        // Executing against the Hangfire repository provider persists the task; the properties
        // below are set only after that call returns.
        jobExecutor.Execute(schedulerHangfireRepositoryProvider);
        TaskAddedOrRefreshed = true;
        AddedOrRefreshedTaskId = jobExecutor.GetTaskId();
        // A one-time schedule is recorded here so callers can tell it apart from a repeating task.
        IsOneTimeTask = repeatabilityModel is OneTimeRepeatabilityModel; 
        View.AnythingModified = false;
        schedulerTrackingService.TrackAddNewTask(jobExecutorBuilder.JobType, repeatabilityModel);
        return true;
    }

    /// <summary>
    /// Each error is shown on the view control named by its PropertyName, always at error level; a
    /// null result shows nothing.
    /// </summary>
    private void SetErrors(Result result)
    {
        if (result is null)
        {
            return;
        }
        foreach (ResultError error in result.Errors)
        {
            View.SetError(error.PropertyName, error.Message, ErrorLevel.Error);
        }
    }
}
