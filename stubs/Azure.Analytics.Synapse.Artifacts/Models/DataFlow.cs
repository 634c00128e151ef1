// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a data flow definition.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DataFlow
    {
        public string Description { get; set; }
        public DataFlowFolder Folder { get; set; }
    }
}
