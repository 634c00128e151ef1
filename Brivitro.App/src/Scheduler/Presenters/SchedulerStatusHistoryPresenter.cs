/*
 * Passes execution history rows straight to its view to display; it subscribes to no view events
 * and keeps no state.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Presenters;

public class SchedulerStatusHistoryPresenter : BasePresenter<ISchedulerStatusHistoryView>, ISchedulerStatusHistoryPresenter
{
    public SchedulerStatusHistoryPresenter(ISchedulerStatusHistoryView view)
    {
        BindView(view);
    }

    protected override void BindEvents()
    {
    }

    public void SetExecutionHistory(List<ExecutionHistoryRow> executionHistoryRows)
    {
        View.SetExecutionHistory(executionHistoryRows);
    }
}
