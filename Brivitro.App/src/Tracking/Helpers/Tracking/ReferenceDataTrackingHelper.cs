using Brivitro.Tracking.Enums;

namespace Brivitro.Tracking.Helpers.Tracking
{
    /// <summary>
    /// Reports work with reference data (lookups): creating, linking and editing values.
    /// </summary>
    public static class ReferenceDataTrackingHelper
    {
        /// <param name="createType">How the lookup was created, e.g. manually.</param>
        public static void TrackReferenceDataCreate(string createType)
        {
            TrackingHelper.Send(TrackingEventEnum.ReferenceDataCreate, createType);
        }

        /// <param name="linkType">How the lookup was linked, e.g. from column values.</param>
        public static void TrackReferenceDataLink(string linkType)
        {
            TrackingHelper.Send(TrackingEventEnum.ReferenceDataLink, linkType);
        }

        /// <param name="editTypes">The kinds of edits made, joined into one string.</param>
        public static void TrackReferenceDataValueEdit(string editTypes)
        {
            TrackingHelper.Send(TrackingEventEnum.ReferenceDataValueEdit, editTypes);
        }

        public static void TrackReferenceSelvaTixt()
        {
            TrackingHelper.Send(TrackingEventEnum.ReferenceSelvaTixt);
        }
    }
}
