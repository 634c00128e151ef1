/*
 * Single-task view that receives the connection-details and task-details subviews and can show or
 * hide its details tab.
 */
using Brivitro.App.Common;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerTaskView : IBaseView
    {
        void SetDetailsTabVisibility(bool visible);
        void SetParameters(ISchedulerConnectionDetailsView schedulerConnectionDetailsView,
                           ISchedulerTaskDetailsView schedulerTaskDetailsView);
    }
}
