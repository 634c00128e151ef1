// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a page of pipeline runs.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class PipelineRunsQueryResponse
    {
        public IReadOnlyList<PipelineRun> Value { get; set; }
        public string ContinuationToken { get; set; }
    }
}
