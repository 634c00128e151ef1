/*
 * Detail view for one execution. SetParameters hands in the status-history, connection-details and
 * task-details subviews. The setters fill labels for creation time, data source, execution and
 * task ids, task type and execution properties. OpenTask carries a task id string, the same form
 * ISchedulerTasksView.OpenTask takes.
 */
using Brivitro.App.Scheduler.Forms;
using Brivitro.Scheduler.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerExecutionView : Brivitro.App.Common.IBaseView
    {
        event Action<string> OpenTask;

        void SetParameters(ISchedulerStatusHistoryView schedulerStatusHistoryView,
            ISchedulerConnectionDetailsView schedulerConnectionDetailsView,
            ISchedulerTaskDetailsView schedulerTaskDetailsView);

        void SetCreatedAtLabel(DateTime? createdAt);
        void SetDataSourceLabel(int databaseId, string databaseTitle, string documentationType,
            string documentationClass);
        void SetExecutionId(long executionId);
        void SetExecutionProperties(IDictionary<string, string> executionProperties);
        void SetTaskIdLabel(string taskId);
        void SetTaskType(JobType taskType);
        void SetDetailsTabVisibility(bool visible);
    }
}
