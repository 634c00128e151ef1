// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a data flow artifact.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DataFlowResource : SubResource
    {
        public DataFlow Properties { get; set; }
    }
}
