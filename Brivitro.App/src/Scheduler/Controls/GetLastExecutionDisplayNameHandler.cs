/*
 * Delegate that turns a last execution state and an optional time into display text.
 */
using System;

namespace Brivitro.App.Scheduler.Controls
{
    public delegate string GetLastExecutionDisplayNameHandler(string lastExecutionState, DateTime? lastExecution);
}
