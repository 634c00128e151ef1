/*
 * Scheduler dashboard built from the tasks, executions and agents views given to Setup. It raises
 * async events for task and execution actions and a refresh that carries a force flag, plus a
 * plain Loaded event. Its calls switch the active view, show or hide progress with a
 * CancellationTokenSource, set the ribbon buttons by focus, change to the executions tab, and show
 * or hide the agent and scheduler notices.
 */
using Brivitro.App.Common;
using System;

namespace Brivitro.App.Scheduler.Forms
{
    public delegate System.Threading.Tasks.Task RefreshDataHandler(bool forceRefresh);
    public interface ISchedulerDashboardView : Brivitro.App.Common.IBaseView
    {
        event AsyncEventHandler DeleteExecution;
        event AsyncEventHandler NewExecutionFromExisting;
        event AsyncEventHandler TriggerTask;
        event AsyncEventHandler DeleteTask;
        event RefreshDataHandler RefreshData;
        event AsyncEventHandler AddTasks;
        event Action Loaded;
        event AsyncEventHandler EditTask;
        void ActivateView(IBaseView baseView);
        void Setup(Controls.ISchedulerTasksView schedulerTasksView, Controls.ISchedulerExecutionsView schedulerExecutionsView, Controls.ISchedulerAgentsView schedulerAgentsView);
        void ShowProgress(string formTitle, System.Threading.CancellationTokenSource cancellationTokenSource);
        void HideProgress();
        void ShowNoAgentsMessage();
        void SetTasksRibbonButtons(bool isTaskFocused);
        void SetExecutionsRibbonButtons(bool isTaskFocused);
        void ChangeTabToExecutions();
        void HideNoAgentsMessage();
        void HideAgentsOutOfDateMessage();
        void ShowAgentsOutOfDateMessage();
        void ShowSchedulerWillBeRemovedInfo();
    }
}
