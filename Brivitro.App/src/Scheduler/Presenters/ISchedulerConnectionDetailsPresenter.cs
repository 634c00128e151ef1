/*
 * Disposable presenter contract for ISchedulerConnectionDetailsView that hides details or shows
 * them for either a task row or an execution row through two overloads.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerConnectionDetailsPresenter
    : IBasePresenter<ISchedulerConnectionDetailsView>, IDisposable
{
    void HideDetails();
    void ShowTaskDetails(SchedulerTaskRow task);
    void ShowTaskDetails(SchedulerExecutionRow execution);
}
