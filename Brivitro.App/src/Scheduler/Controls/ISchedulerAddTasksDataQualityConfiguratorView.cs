/*
 * Data-quality configurator view, set up from a list of SchedulerAddTasksRow items.
 */
using Brivitro.App.Scheduler.Models;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerAddTasksDataQualityConfiguratorView : Brivitro.App.Common.IBaseView
    {
        void Setup(List<SchedulerAddTasksRow> dataSource);
    }
}
