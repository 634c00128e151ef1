/*
 * Disposable presenter contract for ITaskScheduleView that yields a repeatability model wrapped in
 * Result; validation is off unless the caller passes true.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Presenters;

public interface ITaskSchedulePresenter
    : IBasePresenter<ITaskScheduleView>, IDisposable
{
    Result<IRepeatabilityModel> GetRepeatabilityModel(bool validate = false);
    void SchedulingDataChanged();
}
