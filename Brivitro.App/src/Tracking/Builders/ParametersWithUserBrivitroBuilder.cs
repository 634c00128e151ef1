/*
 * Adds the session identifier to the program-information dictionary. Most other builders derive
 * from this one, so every event they build carries session_id.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Event parameters holding the session and the program's version and system.
    /// </summary>
    public class ParametersWithUserBrivitroBuilder : ParametersWithBrivitroBuilder
    {
        private readonly TrackingUserParameters userParameters;

        public ParametersWithUserBrivitroBuilder(TrackingUserParameters userParameters, TrackingBrivitroParameters brivitroParameters)
            : base(brivitroParameters)
        {
            this.userParameters = userParameters;
        }

        public override Dictionary<string, string> Build()
        {
            var parameters = base.Build();
            // Null user parameters give a null session_id instead of an exception.
            parameters["session_id"] = userParameters?.SessionId;
            return parameters;
        }
    }
}
