/*
 * Holds a fixed, ordered list of five Hangfire job state names, and maps a state name to the
 * Hangfire dashboard's foreground colour as a System.Drawing Color.
 */
using Hangfire;
using Hangfire.Dashboard;
using Hangfire.States;
using System.Collections.Generic;
using System.Drawing;

namespace Brivitro.Scheduler.Models
{
    public static class SchedulerExecutionStates
    {
        public static IEnumerable<string> States { get; } = new string[]
        {
            Hangfire.States.EnqueuedState.StateName,
            Hangfire.States.ScheduledState.StateName,
            Hangfire.States.ProcessingState.StateName,
            Hangfire.States.SucceededState.StateName,
            Hangfire.States.FailedState.StateName
        };

        public static Color GetForegroundStateColor(string stateName)
        {
            // Hangfire's renderer returns an HTML colour string, which ColorTranslator then parses
            // into a Color.
            var stateColor = JobHistoryRenderer.GetForegroundStateColor(stateName);

            return ColorTranslator.FromHtml(stateColor);
        }
    }
}
