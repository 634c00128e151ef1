/*
 * Keeps the schedule editor's preview of upcoming run dates in step with the user's input, and
 * turns the raw input into a repeatability model. The preview is computed once at construction and
 * again on every SchedulingDataChanged event from the view. GetRepeatabilityModel serves both the
 * preview, without validation, and callers that want field errors shown.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Services;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Scheduler.Services;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Presenters;

public class TaskSchedulePresenter : BasePresenter<ITaskScheduleView>, ITaskSchedulePresenter
{
    private readonly ICronOccurrencesService cronOccurrencesService;
    private readonly IRepeatabilityModelFactory repeatabilityModelFactory;

    public TaskSchedulePresenter(ITaskScheduleView view, ICronOccurrencesService cronOccurrencesService, IRepeatabilityModelFactory repeatabilityModelFactory)
    {
        this.cronOccurrencesService = cronOccurrencesService;
        this.repeatabilityModelFactory = repeatabilityModelFactory;
        BindView(view);
        // Fills the preview right away so it is not blank before the first change event.
        SchedulingDataChanged();
    }

    protected override void BindEvents()
    {
        View.SchedulingDataChanged += SchedulingDataChanged;
    }

    public void SchedulingDataChanged()
    {
        // Placeholder shown for one-time schedules, for missing cron expressions and after any
        // error.
        string cronOccurrencesString = "<i>Fill data to see the dates.</i>";

        try
        {
            // Validation is off here, so a null model just leads to the placeholder below.
            var repeatabilityModel = GetRepeatabilityModel()?.Data;
            if (repeatabilityModel is OneTimeRepeatabilityModel)
            {
                View.SetNextOccurrencesDescription(cronOccurrencesString);
                return;
            }

            var cronExpression = repeatabilityModel?.CronExpression;

            if (string.IsNullOrEmpty(cronExpression))
            {
                View.SetNextOccurrencesDescription(cronOccurrencesString);
                return;
            }

            // Lists the next 5 occurrences of the cron expression in the model's time zone.
            cronOccurrencesString = cronOccurrencesService.PrintOccurrences(cronExpression, repeatabilityModel.TimeZoneInfo, 5);
        }
        catch (Exception)
        {
            // supress exception because this error should not break view and user can fix it on his own
        }

        View.SetNextOccurrencesDescription(cronOccurrencesString);
    }

    /// <summary>
    /// Returns Success, possibly with null data, when validation is off or the factory built a
    /// model. With validate set and no model, Weekly and Monthly inputs mark the matching control
    /// and return an error with empty texts; any other repeatability still returns Success with
    /// null data.
    /// </summary>
    public Result<IRepeatabilityModel> GetRepeatabilityModel(bool validate = false)
    {
        var repeatabilityData = View.GetRepeatabilityRawData();
        var repeatabilityModel = repeatabilityModelFactory.Create(repeatabilityData);

        if (repeatabilityModel is not null || !validate) 
            return Result.Success(repeatabilityModel);

        if (repeatabilityData.Repeatability == JobRepeatability.Weekly)
        {
            View.SetError("weekDaysTextEdit", "Select at least one day of the week");
            return Result.Error<IRepeatabilityModel>("", "");
        }
        else if (repeatabilityData.Repeatability == JobRepeatability.Monthly)
        {
            View.SetError("onDaysCheckEdit", "Select at least one day");
            return Result.Error<IRepeatabilityModel>("", "");
        }

        return Result.Success(repeatabilityModel);
    }
}
