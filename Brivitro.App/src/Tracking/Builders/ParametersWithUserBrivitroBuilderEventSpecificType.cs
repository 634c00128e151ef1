/*
 * Extends the base builder's parameter dictionary with one extra entry naming the event's own
 * type, which the constructor stores and Build appends after the base parameters.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Session and program parameters plus the event's own type (task type, suggestion type, link type ...).
    /// </summary>
    public class ParametersWithUserBrivitroBuilderEventSpecificType : ParametersWithUserBrivitroBuilder
    {
        private readonly string eventSpecificType;

        public ParametersWithUserBrivitroBuilderEventSpecificType(TrackingUserParameters userParameters,
            TrackingBrivitroParameters brivitroParameters, string eventSpecificType)
            : base(userParameters, brivitroParameters)
        {
            this.eventSpecificType = eventSpecificType;
        }

        public override Dictionary<string, string> Build()
        {
            var parameters = base.Build();
            // The indexer assignment replaces any same-named entry from the base build instead of
            // throwing, and a null type is stored as a null value.
            parameters["event_specific_type"] = eventSpecificType;
            return parameters;
        }
    }
}
