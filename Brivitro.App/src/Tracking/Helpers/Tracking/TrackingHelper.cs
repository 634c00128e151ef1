/*
 * The single place where tracking events leave the helpers. The overload with the builder argument
 * hands the builder, the event and the first-in-session flag to TrackingRunner as a deferred call
 * to TrackingService.MakeAsyncRequest. The other two overloads only choose a common builder and
 * then call it.
 */
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Interfaces;
using Brivitro.Tracking.Models;
using Brivitro.Tracking.Services;

namespace Brivitro.Tracking.Helpers.Tracking
{
    /// <summary>
    /// Common sending for the tracking helpers.
    /// </summary>
    internal static class TrackingHelper
    {
        internal static void Send(TrackingEventEnum trackingEvent, ITrackingParametersBuilder builder, bool firstInSession = false)
        {
            // The request is wrapped in a lambda, so TrackingRunner.Track decides whether and when
            // it runs, and nothing here waits for it.
            TrackingRunner.Track(() => TrackingService.MakeAsyncRequest(builder, trackingEvent, firstInSession));
        }

        internal static void Send(TrackingEventEnum trackingEvent)
        {
            Send(trackingEvent, new ParametersWithUserBrivitroBuilder(new TrackingUserParameters(), new TrackingBrivitroParameters()));
        }

        internal static void Send(TrackingEventEnum trackingEvent, string eventSpecificType)
        {
            // The event-specific type is passed through as given, so a null stays null.
            Send(trackingEvent, new ParametersWithUserBrivitroBuilderEventSpecificType(new TrackingUserParameters(), new TrackingBrivitroParameters(), eventSpecificType));
        }
    }
}
