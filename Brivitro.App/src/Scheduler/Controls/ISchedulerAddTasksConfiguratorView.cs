/*
 * Configurator grid of SchedulerAddTasksRow items: it exposes the focused and selected rows,
 * refreshes one row or all of them, and raises an event to edit the focused row's connection. Four
 * async test events, each given a CancellationTokenSource, cover the focused row or all selected
 * rows, tested either locally or on an agent.
 */
using Brivitro.App.Scheduler.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerAddTasksConfiguratorView : Brivitro.App.Common.IBaseView
    {
        SchedulerAddTasksRow FocusedRow { get; }

        event Action EditFocusedRowConnection;
        event Func<CancellationTokenSource, Task> TestFocusedRowConnectionLocally;
        event Func<CancellationTokenSource, Task> TestFocusedRowConnectionOnAgent;
        event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionLocally;
        event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionOnAgent;


        void RefreshView();
        void RefreshRow(SchedulerAddTasksRow row);
        void Setup(List<SchedulerAddTasksRow> dataSource);
        IList<SchedulerAddTasksRow> GetSelectedRows();
    }
}
