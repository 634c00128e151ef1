/*
 * Disposable presenter contract for ISchedulerTaskView that can clear its details or show those of
 * a SchedulerTaskRow, returning a boolean.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerTaskPresenter
    : IBasePresenter<ISchedulerTaskView>, IDisposable
{
    void HideDetails();
    bool ShowFocusedTaskDetails(SchedulerTaskRow focusedTask);
}
