/*
 * Sends a classification-added event through the shared TrackingHelper, with only session and
 * program parameters.
 */
using Brivitro.Tracking.Enums;

namespace Brivitro.Tracking.Helpers.Tracking
{
    /// <summary>
    /// Reports work with classifications.
    /// </summary>
    public static class ClassificationTrackingHelper
    {
        public static void TrackClassificationAdded()
        {
            TrackingHelper.Send(TrackingEventEnum.ClassificationAdded);
        }
    }
}
