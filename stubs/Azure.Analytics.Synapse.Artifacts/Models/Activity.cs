// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a pipeline activity (base of the activity kinds).
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class Activity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public IDictionary<string,object> AdditionalProperties { get; set; } = new Dictionary<string,object>();
    }
}
