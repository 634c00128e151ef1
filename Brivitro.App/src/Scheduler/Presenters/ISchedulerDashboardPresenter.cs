/*
 * Disposable presenter contract for ISchedulerDashboardView, configured with a connection string
 * passed as plain text.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Forms;
using System;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerDashboardPresenter 
    : IBasePresenter<ISchedulerDashboardView>, IDisposable
{
    void SetParameters(string brivitroConnectionString);
}
