/*
 * Shows a DatabaseRow's connection details, or hides the task details and shows a double-click
 * hint instead.
 */
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Scheduler.Controls
{
    public interface ISchedulerConnectionDetailsView : Brivitro.App.Common.IBaseView
    {
        void HideTaskDetailsAndShowDoubleClickInfo();
        void ShowConnectionDetails(DatabaseRow databaseRow);
    }
}
