/*
 * Sends scheduler usage events to the tracking service. Each public method turns the job type into
 * its enum name and drops the event when no name comes back. A private helper then builds the
 * event's parameters and hands a TrackingService.MakeAsyncRequest call to TrackingRunner.Track.
 * Adding a task and opening the dashboard send user parameters; execution start and finish send
 * only the Brivitro parameters together with timing values.
 */
using System;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Models;
using Brivitro.Tracking.Services;

namespace Brivitro.App.StewardHub.Services
{
    public class SchedulerTrackingService : ISchedulerTrackingService
    {
        public void TrackAddNewTask(JobType taskType, IRepeatabilityModel repeatabilityModel)
        {
            // One-time tasks are never tracked as added; only repeating schedules reach the event.
            if (repeatabilityModel is OneTimeRepeatabilityModel)
            {
                return;
            }

            // Enum.GetName returns null for a value that JobType does not define, and the check
            // below skips that case.
            string taskTypeStr = Enum.GetName(typeof(JobType), taskType);
            if (!string.IsNullOrEmpty(taskTypeStr))
            {
                TrackNewTask(TrackingEventEnum.AddScheduledTask, taskTypeStr);
            }
        }

        public void TrackSchedulerFirstInSessionDashboardOpen()
        {
            TrackFirstInSession(TrackingEventEnum.ViewScheduledTasks);
        }

        public void TrackSchedulerExecutionStarted(JobType taskType, TimeSpan processingDelay)
        {
            string taskTypeStr = Enum.GetName(typeof(JobType), taskType);
            if (!string.IsNullOrEmpty(taskTypeStr))
            {
                // The delay is sent as the string form of TotalSeconds; for example, a 90 second
                // delay gives "90".
                TrackStart(TrackingEventEnum.ExecuteScheduledTask, taskTypeStr, processingDelay.TotalSeconds.ToString());
            }
        }

        public void TrackSchedulerExecutionFinished(JobType taskType, TimeSpan executionTime, string state, string additionalInfo, int retryCount)
        {
            string taskTypeStr = Enum.GetName(typeof(JobType), taskType);
            if (!string.IsNullOrEmpty(taskTypeStr))
            {
                // The finish builder takes the time before the task type, unlike this method's
                // parameter order, and the retry count is sent as text.
                TrackFinish(TrackingEventEnum.FinishScheduledTask, taskTypeStr, executionTime.TotalSeconds.ToString(), state, additionalInfo, retryCount);
            }
        }

        private void TrackFirstInSession(TrackingEventEnum trackingEvent)
        {
            TrackingRunner.Track(() =>
            {
                // Passes true as the last argument, where every other tracking call in this class
                // passes false.
                TrackingService.MakeAsyncRequest(
                    new ParametersWithUserBrivitroBuilder(new TrackingUserParameters(), new TrackingBrivitroParameters()),
                    trackingEvent,
                    true);
            });
        }

        private void TrackNewTask(TrackingEventEnum trackingEvent, string taskType)
        {
            TrackingRunner.Track(() =>
            {
                TrackingService.MakeAsyncRequest(
                    new ParametersWithUserBrivitroBuilderEventSpecificType(new TrackingUserParameters(), new TrackingBrivitroParameters(), taskType),
                    trackingEvent,
                    false);
            });
        }

        private void TrackStart(TrackingEventEnum trackingEvent, string taskType, string processingDelay)
        {
            TrackingRunner.Track(() =>
            {
                TrackingService.MakeAsyncRequest(
                    new ParametersWithBrivitroBuilderEventSpecificTypeDelay(new TrackingBrivitroParameters(), taskType, processingDelay),
                    trackingEvent,
                    false);
            });
        }

        private void TrackFinish(TrackingEventEnum trackingEvent, string taskType, string time, string state, string additionalInfo, int retryCount)
        {
            TrackingRunner.Track(() =>
            {
                TrackingService.MakeAsyncRequest(
                    new ParametersWithBrivitroConnectionBuilderEventSpecificTimeTaskTypeStatusAdditionalInfoRetryCount(new TrackingBrivitroParameters(), time, taskType, state, additionalInfo, retryCount.ToString()),
                    trackingEvent,
                    false);
            });
        }
    }
}
