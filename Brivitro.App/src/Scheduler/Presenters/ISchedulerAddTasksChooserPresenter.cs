/*
 * Disposable presenter contract for ISchedulerAddTasksChooserView: it is fed row models and
 * optional database ids, and answers a boolean selection check.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerAddTasksChooserPresenter : IBasePresenter<ISchedulerAddTasksChooserView>, IDisposable
{
    bool ValidateSelection();
    void SetParameters(List<SchedulerAddTasksRow> models, IList<int> databaseIds = null);
}
