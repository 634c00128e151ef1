/*
 * Callback that receives whether an execution is focused or not.
 */
namespace Brivitro.App.Scheduler.Presenters
{
    public delegate void FocusedExecutionChangedEventDelegate(bool isExecutionFocused);
}
