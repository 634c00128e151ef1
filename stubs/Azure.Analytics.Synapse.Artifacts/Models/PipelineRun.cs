// Stand-in for the Azure.Analytics.Synapse.Artifacts package: one run of a pipeline.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    /// <summary>
    /// The properties are settable here, unlike the SDK class, where a run is read-only output; the
    /// stub also has no InvokedBy.
    /// </summary>
    public class PipelineRun
    {
        public string RunId { get; set; }
        public string RunGroupId { get; set; }
        public bool? IsLatest { get; set; }
        public string PipelineName { get; set; }
        public IReadOnlyDictionary<string,string> Parameters { get; set; }
        public DateTimeOffset? LastUpdated { get; set; }
        public DateTimeOffset? RunStart { get; set; }
        public DateTimeOffset? RunEnd { get; set; }
        public int? DurationInMs { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
    }
}
