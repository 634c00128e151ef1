/*
 * Disposable presenter contract for ISchedulerAgentsView whose one declared member reloads data,
 * with a flag to force the refresh.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using System;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerAgentsPresenter
    : IBasePresenter<ISchedulerAgentsView>, IDisposable
{
    void RefreshData(bool forceRefresh);
}
