/*
 * Tree-backed list of scheduler tasks: SetupDataSource loads ISchedulerTaskTreeRow items together
 * with the single-task view. The view exposes the focused and selected tasks, lookup by task id,
 * and the ids of the selected databases. Its events ask the host to open executions by id, task or
 * database, to name the last execution, to add, remove, edit or trigger tasks, and to test
 * connections; most of these return a Task so the host's work can be awaited.
 */
using Brivitro.Scheduler.Enums;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerTasksView : Brivitro.App.Common.IBaseView
    {
        SchedulerTaskRow FocusedTask { get; set; }
        List<SchedulerTaskRow> SelectedTasks { get; }
        bool IsRefreshRequired { get; set; }
        bool IsVisibleToUser { get; }

        event OpenExecutionByIdHandler OpenExecutionById;
        event OpenExecutionsByTaskHandler OpenExecutionsByTask;
        event OpenExecutionsByDatabaseHandler OpenExecutionsByDatabase;
        event GetLastExecutionDisplayNameHandler GetLastExecutionDisplayName;
        /// <summary>
        /// AddTasksAsyncEventHandler passes the database ids as a List&lt;int&gt;, the same type
        /// GetSelectedDatabases returns.
        /// </summary>
        event AddTasksAsyncEventHandler AddTasksEvent;
        event AsyncEventHandler RemoveFocusedTaskEvent;
        event AsyncEventHandler EditFocusedTaskEvent;
        event AsyncEventHandler TriggerFocusedTaskEvent;
        event Action FocusedRowChanged;
        event Func<bool> ShowFocusedTaskDetailsRequested;
        event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionLocally;
        event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionOnAgent;

        void Activate();
        bool OpenTask(string taskId);
        void SetupDataSource(ISchedulerTaskView schedulerTaskView, List<ISchedulerTaskTreeRow> dataSource);
        SchedulerTaskRow GetTaskById(string taskId);
        void FocusAllTasksNode();
        List<int> GetSelectedDatabases();
    }
}
