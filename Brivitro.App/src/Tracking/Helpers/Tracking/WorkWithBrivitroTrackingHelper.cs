/*
 * Reports general program events. Two of them are sent at most once per process: the events
 * already sent are kept in a static HashSet that all threads share, guarded by a lock. The third
 * event sends the database class name as its event-specific type.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Helpers.Tracking
{
    /// <summary>
    /// Reports general work with the program; the "first in session" events are reported once per run.
    /// </summary>
    public static class WorkWithBrivitroTrackingHelper
    {
        /// <summary>
        /// Static, so "session" here means the lifetime of the process; nothing in this class
        /// removes entries.
        /// </summary>
        private static readonly HashSet<TrackingEventEnum> reportedInSession = new HashSet<TrackingEventEnum>();

        public static void TrackFirstInSessionTermAdd()
        {
            TrackFirstInSession(TrackingEventEnum.FirstInSessionTermAdd);
        }

        public static void TrackFirstInSessionOpenInWeb()
        {
            TrackFirstInSession(TrackingEventEnum.FirstInSessionOpenInWeb);
        }

        public static void TrackNewManualDatabaseAdd(SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            // The enum's ToString gives the member name, which is sent as the event-specific type.
            TrackingHelper.Send(TrackingEventEnum.NewManualDatabaseAdd, databaseClass.ToString());
        }

        private static void TrackFirstInSession(TrackingEventEnum trackingEvent)
        {
            lock (reportedInSession)
            {
                // Add returns false when the event is already present, so the check and the insert
                // happen as one step under the lock; if two threads race, only one gets true. The
                // event is marked before it is sent, so a send that fails is not retried.
                if (!reportedInSession.Add(trackingEvent))
                {
                    return;
                }
            }

            // Sent outside the lock, so the send never holds up other callers. The true flag is
            // passed to TrackingHelper as the first-in-session argument.
            TrackingHelper.Send(trackingEvent,
                new ParametersWithUserBrivitroBuilder(new TrackingUserParameters(), new TrackingBrivitroParameters()), true);
        }
    }
}
