/*
 * Disposable presenter contract for the ISchedulerAddTasksView form; callers supply a list of
 * database ids and read back two boolean flags.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Forms;

namespace Brivitro.App.Scheduler.Presenters;

public interface
    ISchedulerAddTasksPresenter : IBasePresenter<ISchedulerAddTasksView>, IDisposable
{
    bool AnythingAdded { get; }
    bool OneTimeTasksAdded { get; }

    void SetParameters(List<int> databaseIds);
}
