/*
 * Callback that receives whether a task is focused or not.
 */
namespace Brivitro.App.Scheduler.Presenters
{
    public delegate void FocusedTaskChangedEventDelegate(bool isTaskFocused);
}
