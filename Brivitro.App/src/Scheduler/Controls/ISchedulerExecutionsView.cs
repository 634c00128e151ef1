/*
 * List view of scheduler executions, filtered by database, state and type, with focused and
 * selected rows. The four delegates above define the async open and refresh signatures, and the
 * view's three Open methods take the same parameters. The view raises events for opening a task,
 * refreshing with a force flag and a token, showing details, deleting, creating a new execution
 * from an existing one, and focus changes. Setup takes the single-execution view plus the data
 * sources, states and job types offered as filters, and SetupDataSource loads the already filtered
 * rows.
 */
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler.Enums;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Controls
{
    public delegate Task RefreshExecutionsHandler(bool forceRefresh, CancellationToken cancellationToken);
    public delegate Task OpenExecutionsByTaskHandler(JobType taskType, int? databaseId, string taskId);
    public delegate Task OpenExecutionsByDatabaseHandler(int databaseId);
    public delegate Task OpenExecutionByIdHandler(JobType taskType, int? databaseId, string executionId);

    public interface ISchedulerExecutionsView : Brivitro.App.Common.IBaseView
    {
        SchedulerExecutionRow FocusedExecution { get; }
        List<SchedulerExecutionRow> SelectedExecutions { get; }
        List<int> FilteredDatabasesIds { get; }
        bool IsRefreshRequired { get; set; }
        /// <summary>
        /// FilteredStates and FilteredTypes are typed as object lists, whereas FilteredDatabasesIds
        /// holds ints.
        /// </summary>
        List<object> FilteredStates { get; }
        List<object> FilteredTypes { get; }
        bool IsVisibleToUser { get; }

        event Action<string> OpenTask;
        event RefreshExecutionsHandler RefreshExecutions;
        event Func<bool> ShowFocusedExecutionDetails;
        event AsyncEventHandler DeleteExecutionEvent;
        event Action FocusedRowChanged;
        event AsyncEventHandler NewExecutionFromExisting;

        void Activate();
        Task OpenExecutionByIdAsync(JobType taskType, int? databaseId, string executionId);
        Task OpenExecutionsByDatabaseAsync(int databaseId);
        Task OpenExecutionsByTaskAsync(JobType taskType, int? databaseId, string taskId);
        void Setup(ISchedulerExecutionView schedulerExecutionView,
            IEnumerable<DocumentationForMenuObject> dataSources,
            IEnumerable<string> tasksStates, IEnumerable<JobType> jobTypes);

        void SetupDataSource(List<SchedulerExecutionRow> filteredExecutions);
    }
}
