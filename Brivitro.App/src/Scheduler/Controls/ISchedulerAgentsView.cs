/*
 * Agents view fed SchedulerAgent items, with settable flags for a pending refresh and for whether
 * any warnings exist.
 */
using Brivitro.Scheduler.Models;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerAgentsView : Brivitro.App.Common.IBaseView
    {
        bool IsRefreshRequired { get; set; }

        bool AnyWarnings { get; set; }

        void SetupDataSource(IEnumerable<SchedulerAgent> agents);
    }
}
