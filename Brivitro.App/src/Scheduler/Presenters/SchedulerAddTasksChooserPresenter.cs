/*
 * Drives the chooser where the user ticks which scheduled tasks to add. SetParameters refreshes
 * the profiling mode, fills the view with the given rows and the allowed database task types, and
 * preselects databases when ids are given. ValidateSelection then lets the user go on only if at
 * least one row is checked.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.Scheduler.Enums;
using System.Collections.Generic;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerAddTasksChooserPresenter : BasePresenter<ISchedulerAddTasksChooserView>, ISchedulerAddTasksChooserPresenter
    {
        private readonly ISchedulerTaskTypesProvider schedulerTaskTypesProvider;

        public SchedulerAddTasksChooserPresenter(ISchedulerAddTasksChooserView schedulerBulkAddDatabaseTasksChooserView, ISchedulerTaskTypesProvider schedulerTaskTypesProvider)
        {
            this.schedulerTaskTypesProvider = schedulerTaskTypesProvider;
            this.BindView(schedulerBulkAddDatabaseTasksChooserView);
        }

        public void SetParameters(List<SchedulerAddTasksRow> models, IList<int> databaseIds = null)
        {
            // Runs before the next line so the allowed types are read after the refresh.
            schedulerTaskTypesProvider.RefreshDataProfilingKillerSwitchMode();
            View.Setup(models, schedulerTaskTypesProvider.GetAllowedDatabaseTasksTypes());
            // A null list leaves the selection as Setup made it.
            if (databaseIds != null)
            {
                View.SelectDatabases(databaseIds);
            }
        }

        public bool ValidateSelection()
        {
            // Clears first so a warning from an earlier failed attempt does not stay after a valid
            // selection.
            View.ClearErrors();
            if(View.GetNumberOfCheckedRows() <= 0)
            {
                View.SetError("failInfoUserControl", "Please select at least one task to be performed.", ErrorLevel.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// No view events are handled here; only calls from the owner drive this presenter.
        /// </summary>
        protected override void BindEvents()
        {
        }
    }
}
