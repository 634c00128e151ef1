/*
 * Disposable presenter contract for ISchedulerAddTasksConfiguratorView that loads rows
 * asynchronously, validates the configurations and answers HasDataQualityTask as a boolean.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerAddTasksConfiguratorPresenter : IBasePresenter<ISchedulerAddTasksConfiguratorView>, IDisposable
{
    bool ValidateConfigurations();
    /// <summary>
    /// The token source itself is passed, not just a token, so the implementation can both observe
    /// and request cancellation.
    /// </summary>
    Task SetParametersAsync(
        List<SchedulerAddTasksRow> addTasksRows,
        CancellationTokenSource cancellationTokenSource);

    bool HasDataQualityTask();
}
