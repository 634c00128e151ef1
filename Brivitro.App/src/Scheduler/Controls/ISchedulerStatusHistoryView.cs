/*
 * Displays an execution's status history from a list of ExecutionHistoryRow items.
 */
using Brivitro.App.Scheduler.Models;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerStatusHistoryView : Brivitro.App.Common.IBaseView
    {
        void SetExecutionHistory(List<ExecutionHistoryRow> executionHistoryRows);
    }
}
