/*
 * Base of the tracking parameter builders: it turns program information into a key-value
 * dictionary for an event. Subclasses call base.Build() and add keys to the dictionary it returns,
 * so each call must hand back a new dictionary.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Interfaces;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Event parameters holding the program's version and system.
    /// </summary>
    public class ParametersWithBrivitroBuilder : ITrackingParametersBuilder
    {
        private readonly TrackingBrivitroParameters brivitroParameters;

        public ParametersWithBrivitroBuilder(TrackingBrivitroParameters brivitroParameters)
        {
            this.brivitroParameters = brivitroParameters;
        }

        public virtual Dictionary<string, string> Build()
        {
            // A null parameters object gives null values under both keys rather than leaving the
            // keys out.
            return new Dictionary<string, string>
            {
                ["product_version"] = brivitroParameters?.ProductVersion,
                ["os_version"] = brivitroParameters?.OsVersion
            };
        }
    }
}
