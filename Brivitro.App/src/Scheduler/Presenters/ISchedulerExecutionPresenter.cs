/*
 * Disposable presenter contract for ISchedulerExecutionView; it returns a boolean when shown an
 * execution row and raises OpenTask with a string.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerExecutionPresenter
    : IBasePresenter<ISchedulerExecutionView>, IDisposable
{
    event Action<string> OpenTask;

    bool ShowFocusedExecutionDetails(SchedulerExecutionRow focusedExecution);
}
