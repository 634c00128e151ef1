// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a reference to a named artifact with its arguments.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DataFlowReference
    {
        public string ReferenceName { get; set; }
        public IDictionary<string,object> Parameters { get; set; } = new Dictionary<string,object>();
    }
}
