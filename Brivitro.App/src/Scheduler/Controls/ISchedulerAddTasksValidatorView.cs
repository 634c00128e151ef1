/*
 * Validator view over SchedulerAddTasksRow items, set up with a list of JobType values; it
 * refreshes everything or a single row.
 */
using Brivitro.App.Scheduler.Models;
using Brivitro.Scheduler.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerAddTasksValidatorView : Brivitro.App.Common.IBaseView
    {
        void RefreshView();
        void RefreshRow(SchedulerAddTasksRow row);
        void Setup(List<SchedulerAddTasksRow> dataSource, IList<JobType> tasksTypes);
    }
}
