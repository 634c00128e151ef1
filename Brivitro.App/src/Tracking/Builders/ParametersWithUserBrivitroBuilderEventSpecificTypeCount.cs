/*
 * Adds an optional object count to the dictionary its base builder produces.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Event type parameters plus the number of objects the event concerns.
    /// </summary>
    public class ParametersWithUserBrivitroBuilderEventSpecificTypeCount : ParametersWithUserBrivitroBuilderEventSpecificType
    {
        private readonly int? count;

        public ParametersWithUserBrivitroBuilderEventSpecificTypeCount(TrackingUserParameters userParameters,
            TrackingBrivitroParameters brivitroParameters, string eventSpecificType, int? count)
            : base(userParameters, brivitroParameters, eventSpecificType)
        {
            this.count = count;
        }

        public override Dictionary<string, string> Build()
        {
            var parameters = base.Build();
            // A null count is sent as a null value, while 0 becomes "0", so "no count" and "zero
            // objects" stay distinct.
            parameters["count"] = count?.ToString();
            return parameters;
        }
    }
}
