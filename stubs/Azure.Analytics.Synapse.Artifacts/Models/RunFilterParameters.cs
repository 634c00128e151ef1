// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the filter of a run query.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    /// <summary>
    /// The SDK class also has OrderBy, which this stub leaves out.
    /// </summary>
    public class RunFilterParameters
    {
        public string ContinuationToken { get; set; }
        public DateTimeOffset LastUpdatedAfter { get; set; }
        public DateTimeOffset LastUpdatedBefore { get; set; }
        public IList<RunQueryFilter> Filters { get; set; } = new List<RunQueryFilter>();

        public RunFilterParameters(DateTimeOffset lastUpdatedAfter, DateTimeOffset lastUpdatedBefore)
        {
            LastUpdatedAfter = lastUpdatedAfter;
            LastUpdatedBefore = lastUpdatedBefore;
        }
    }
}
