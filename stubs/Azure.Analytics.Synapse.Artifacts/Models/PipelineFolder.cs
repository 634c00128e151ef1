// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the folder of a pipeline.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class PipelineFolder
    {
        public string Name { get; set; }
    }
}
