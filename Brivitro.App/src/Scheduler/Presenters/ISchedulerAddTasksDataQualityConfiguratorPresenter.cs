/*
 * Disposable presenter contract for ISchedulerAddTasksDataQualityConfiguratorView, fed
 * synchronously with the same row list type as the other add-task presenters plus a cancellation
 * token source.
 */
using System.Threading;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using System;
using System.Collections.Generic;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface
    ISchedulerAddTasksDataQualityConfiguratorPresenter : IBasePresenter<ISchedulerAddTasksDataQualityConfiguratorView>,
    IDisposable
{
    void SetParameters(List<SchedulerAddTasksRow> schedulerAddTasksRows,
        CancellationTokenSource cancellationTokenSource);
}
