/*
 * Presenter for the data-quality step of adding scheduler tasks. It stores the rows passed to
 * SetParameters and hands them to the view's Setup. It binds no view events and does not use the
 * cancellation source.
 */
using System.Collections.Generic;
using System.Threading;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerAddTasksDataQualityConfiguratorPresenter : BasePresenter<ISchedulerAddTasksDataQualityConfiguratorView>, ISchedulerAddTasksDataQualityConfiguratorPresenter
    {
        private List<SchedulerAddTasksRow> schedulerAddTasksRows;

        public SchedulerAddTasksDataQualityConfiguratorPresenter(ISchedulerAddTasksDataQualityConfiguratorView schedulerAddTasksDataQualityView) 
        {
            BindView(schedulerAddTasksDataQualityView);
        }

        public void SetParameters(List<SchedulerAddTasksRow> schedulerAddTasksRows, CancellationTokenSource cancellationTokenSource)
        {
            // The list is kept by reference and passed on as it is, with no copy made here.
            this.schedulerAddTasksRows = schedulerAddTasksRows;
            View.Setup(this.schedulerAddTasksRows);
        }

        protected override void BindEvents()
        {
        }
    }
}
