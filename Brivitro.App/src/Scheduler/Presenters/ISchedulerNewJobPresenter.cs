/*
 * Disposable presenter contract for ISchedulerNewJobView, seeded with SchedulerJobRawData; Save
 * and Close return booleans and three read-only properties expose the resulting task state.
 */
using System;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Forms;
using Brivitro.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerNewJobPresenter
    : IBasePresenter<ISchedulerNewJobView>, IDisposable
{
    bool TaskAddedOrRefreshed { get; }
    string AddedOrRefreshedTaskId { get; }
    bool IsOneTimeTask { get; }

    void SetParameters(SchedulerJobRawData schedulerJobRaw);
    bool Save();
    bool Close();
}
