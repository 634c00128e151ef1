/*
 * Reports events for four kinds of container: data domain, business domain, data area and business
 * area. Creation events carry only session and program parameters. Link edits all go through
 * TrackLinks, which turns the three object arrays into counts and skips the event when nothing was
 * added or removed. The public methods differ only in the event value they pass.
 */
using Brivitro.Model.Data.Domain;
using Brivitro.Tracking.Builders;
using Brivitro.Tracking.Enums;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Helpers.Tracking
{
    /// <summary>
    /// Reports new domains and areas and the links added to and removed from them.
    /// </summary>
    public static class DomainsAndAreasTrackingHelper
    {
        public static void TrackAddingLinksInDataDomain(ObjectWithLinkForDomainAreaExtended[] initialObjects,
            ObjectWithLinkForDomainAreaExtended[] addedObjects, ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            TrackLinks(TrackingEventEnum.AddLinksInDataDomain, initialObjects, addedObjects, removedObjects);
        }

        public static void TrackAddingLinksInBusinessDomain(ObjectWithLinkForDomainAreaExtended[] initialObjects,
            ObjectWithLinkForDomainAreaExtended[] addedObjects, ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            TrackLinks(TrackingEventEnum.AddLinksInBusinessDomain, initialObjects, addedObjects, removedObjects);
        }

        public static void TrackAddingLinksInDataArea(ObjectWithLinkForDomainAreaExtended[] initialObjects,
            ObjectWithLinkForDomainAreaExtended[] addedObjects, ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            TrackLinks(TrackingEventEnum.AddLinksInDataArea, initialObjects, addedObjects, removedObjects);
        }

        public static void TrackAddingLinksInBusinessArea(ObjectWithLinkForDomainAreaExtended[] initialObjects,
            ObjectWithLinkForDomainAreaExtended[] addedObjects, ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            TrackLinks(TrackingEventEnum.AddLinksInBusinessArea, initialObjects, addedObjects, removedObjects);
        }

        public static void TrackNewDataDomainAdd()
        {
            TrackingHelper.Send(TrackingEventEnum.NewDataDomainAdd);
        }

        public static void TrackNewBusinessDomainAdd()
        {
            TrackingHelper.Send(TrackingEventEnum.NewBusinessDomainAdd);
        }

        public static void TrackNewDataAreaAdd()
        {
            TrackingHelper.Send(TrackingEventEnum.NewDataAreaAdd);
        }

        public static void TrackNewBusinessAreaAdd()
        {
            TrackingHelper.Send(TrackingEventEnum.NewBusinessAreaAdd);
        }

        /// <summary>
        /// Shared by all four link-edit methods; the event value decides which container kind is
        /// reported.
        /// </summary>
        private static void TrackLinks(TrackingEventEnum trackingEvent, ObjectWithLinkForDomainAreaExtended[] initialObjects,
            ObjectWithLinkForDomainAreaExtended[] addedObjects, ObjectWithLinkForDomainAreaExtended[] removedObjects)
        {
            // Only the array lengths are used and the objects themselves are never read, so a null
            // array counts as zero. For example, a null added array with 3 removed objects gives
            // added 0 and removed 3, and the event is still sent.
            int added = addedObjects?.Length ?? 0;
            int removed = removedObjects?.Length ?? 0;
            // Nothing changed: nothing to report.
            if (added == 0 && removed == 0)
            {
                // An edit that changed nothing sends no event, even when initialObjects is
                // non-empty; for example, 10 initial, 0 added and 0 removed sends nothing.
                return;
            }

            // New user and program parameter objects are created for each event. The initial count
            // is also null-safe, so a null initialObjects array is sent as "0".
            TrackingHelper.Send(trackingEvent, new ParametersWithUserBrivitroLinksBuilder(new TrackingUserParameters(),
                new TrackingBrivitroParameters(), initialObjects?.Length ?? 0, added, removed));
        }
    }
}
