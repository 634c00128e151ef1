/*
 * Disposable presenter contract for ISchedulerAddTasksValidatorView, fed with row models and a
 * cancellation token source.
 */
using System.Threading;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using System;
using System.Collections.Generic;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface
    ISchedulerAddTasksValidatorPresenter : IBasePresenter<ISchedulerAddTasksValidatorView>,
    IDisposable
{
    void SetParameters(List<SchedulerAddTasksRow> models, CancellationTokenSource cancellationTokenSource);
    /// <summary>
    /// Returns a boolean and receives the token source, so the check can observe or request
    /// cancellation while it runs.
    /// </summary>
    bool CheckIfWholeValidationPerformedAndAccepted(CancellationTokenSource cancellationTokenSource);
}
