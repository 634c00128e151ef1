/*
 * Disposable presenter contract for ISchedulerStatusHistoryView that receives a whole list of
 * ExecutionHistoryRow items at once rather than single rows.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerStatusHistoryPresenter
    : IBasePresenter<ISchedulerStatusHistoryView>, IDisposable
{
    void SetExecutionHistory(List<ExecutionHistoryRow> executionHistoryRows);
}
