// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a pipeline artifact.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    /// <summary>
    /// The SDK class also has Variables, Concurrency and Annotations, which this stub leaves out.
    /// </summary>
    public class PipelineResource : SubResource
    {
        public string Description { get; set; }
        public IList<Activity> Activities { get; set; } = new List<Activity>();
        public IDictionary<string,ParameterSpecification> Parameters { get; set; } = new Dictionary<string,ParameterSpecification>();
        public PipelineFolder Folder { get; set; }
        public IDictionary<string,object> AdditionalProperties { get; set; } = new Dictionary<string,object>();
    }
}
