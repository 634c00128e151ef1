/*
 * Chooser view of the add-tasks form: it is fed database rows and allowed job types, reports how
 * many rows are checked, pre-selects databases by id, and shows or clears per-control errors.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Shared.Tools.Utils;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerAddTasksChooserView : Brivitro.App.Common.IBaseView
    {
        int GetNumberOfCheckedRows();
        void Setup(IEnumerable<Models.SchedulerAddTasksRow> databases, IEnumerable<JobType> allowedDatabaseTaskTypes);
        void SetError(string controlName, string message, ErrorLevel errorLevel);
        void ClearErrors();
        void SelectDatabases(IList<int> databaseIds);
    }
}
