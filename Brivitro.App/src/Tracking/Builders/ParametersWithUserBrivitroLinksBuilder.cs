/*
 * Adds a container's link counts to the session and program keys: how many links it had, how many
 * were added and how many were removed. The counts are plain ints, always present and sent as
 * decimal strings; for example, 5, 2 and 1 give "5", "2" and "1". DomainsAndAreasTrackingHelper
 * fills them from array lengths.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Session and program parameters plus how many links a container had before and how many were added and removed.
    /// </summary>
    public class ParametersWithUserBrivitroLinksBuilder : ParametersWithUserBrivitroBuilder
    {
        /// <summary>
        /// No resulting total is sent, so a receiver must derive it as initial plus added minus
        /// removed; for example, 5 + 2 - 1 = 6.
        /// </summary>
        private readonly int initialCount;
        private readonly int addedCount;
        private readonly int removedCount;

        public ParametersWithUserBrivitroLinksBuilder(TrackingUserParameters userParameters,
            TrackingBrivitroParameters brivitroParameters, int initialCount, int addedCount, int removedCount)
            : base(userParameters, brivitroParameters)
        {
            this.initialCount = initialCount;
            this.addedCount = addedCount;
            this.removedCount = removedCount;
        }

        public override Dictionary<string, string> Build()
        {
            var parameters = base.Build();
            parameters["initial_count"] = initialCount.ToString();
            parameters["added_count"] = addedCount.ToString();
            parameters["removed_count"] = removedCount.ToString();
            return parameters;
        }
    }
}
