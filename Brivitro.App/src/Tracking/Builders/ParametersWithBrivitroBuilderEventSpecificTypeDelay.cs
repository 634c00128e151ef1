/*
 * Adds an event type and a delay, both as strings supplied by the caller, to the
 * program-information dictionary.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Program parameters, the task type and the delay (seconds) before the task started.
    /// </summary>
    public class ParametersWithBrivitroBuilderEventSpecificTypeDelay : ParametersWithBrivitroBuilder
    {
        private readonly string eventSpecificType;
        private readonly string delay;

        public ParametersWithBrivitroBuilderEventSpecificTypeDelay(TrackingBrivitroParameters brivitroParameters,
            string eventSpecificType, string delay)
            : base(brivitroParameters)
        {
            this.eventSpecificType = eventSpecificType;
            this.delay = delay;
        }

        public override Dictionary<string, string> Build()
        {
            // The base returns a new dictionary, so adding keys here cannot affect any other
            // event.
            var parameters = base.Build();
            // The indexer adds the key or overwrites it. A null argument is stored as a null
            // value, and nothing checks that the delay is a number.
            parameters["event_specific_type"] = eventSpecificType;
            parameters["delay"] = delay;
            return parameters;
        }
    }
}
