/*
 * Disposable presenter contract for ISchedulerTasksView covering focus, selection, refresh and
 * task actions, with events that let listeners open executions by id, task or database and run
 * add, remove, edit and trigger handlers asynchronously.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters;

public interface ISchedulerTasksPresenter
    : IBasePresenter<ISchedulerTasksView>, IDisposable
{
    event FocusedTaskChangedEventDelegate FocusedTaskChanged;
    event OpenExecutionByIdHandler OpenExecutionById;
    event OpenExecutionsByTaskHandler OpenExecutionsByTask;
    event OpenExecutionsByDatabaseHandler OpenExecutionsByDatabase;
    event AddTasksAsyncEventHandler AddTasksEvent;
    event AsyncEventHandler RemoveFocusedTaskEvent;
    event AsyncEventHandler EditFocusedTaskEvent;
    event AsyncEventHandler TriggerFocusedTaskEvent;

    bool TriggerTask();
    bool DeleteTask();
    SchedulerTaskRow GetFocusedTask();
    /// <summary>
    /// Selected databases come back as ids, the same int list type
    /// ISchedulerAddTasksPresenter.SetParameters accepts.
    /// </summary>
    List<int> GetSelectedDatabases();
    bool SetFocusedTask(string taskId);
    void RefreshTasks(bool forceRefresh);
    void OpenTask(string taskId);
    void FocusAllTasksNode();
}
