/*
 * Disposable presenter contract for ISchedulerExecutionsView that opens executions by id, by
 * database or by task, refreshes them under a CancellationToken, and exposes focus, open, delete
 * and copy-from-existing notifications as events.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.Scheduler.Enums;
using Brivitro.App.Scheduler.Forms;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerExecutionsPresenter
    : IBasePresenter<ISchedulerExecutionsView>, IDisposable
{
    event FocusedExecutionChangedEventDelegate FocusedExecutionChanged;
    event Action<string> OpenTask;
    event AsyncEventHandler DeleteExecutionEvent;
    event AsyncEventHandler NewExecutionFromExisting;

    bool DeleteExecution();
    /// <summary>
    /// databaseId is nullable here, as in OpenExecutionsByTaskAsync, while
    /// OpenExecutionsByDatabaseAsync requires a value.
    /// </summary>
    Task OpenExecutionByIdAsync(JobType taskType, int? databaseId, string executionId);
    Task OpenExecutionsByDatabaseAsync(int databaseId);

    Task OpenExecutionsByTaskAsync(JobType taskType, int? databaseId, string taskId);

    Task RefreshExecutionsAsync(bool forceRefresh, CancellationToken cancellationToken);
    void SetParameters();
    bool CreateExecutionFromExisting();
}
