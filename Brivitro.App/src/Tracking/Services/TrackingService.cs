// Stand-in: the analytics server these events were reported to cannot run here. This sender builds
// each event's parameters and then drops them: it keeps nothing and contacts nothing.
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Interfaces;

namespace Brivitro.Tracking.Services
{
    /// <summary>
    /// Sends usage events (stand-in: builds and discards them).
    /// </summary>
    public static class TrackingService
    {
        /// <summary>
        /// Builds the event's parameters; the request itself goes nowhere.
        /// </summary>
        /// <param name="parametersBuilder">Parameters sent with the event.</param>
        /// <param name="trackingEvent">The event.</param>
        /// <param name="firstInSession">True for events reported once per session.</param>
        public static void MakeAsyncRequest(ITrackingParametersBuilder parametersBuilder, TrackingEventEnum trackingEvent, bool firstInSession)
        {
            parametersBuilder?.Build();
        }
    }
}
