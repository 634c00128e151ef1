// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the folder of a data flow.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DataFlowFolder
    {
        public string Name { get; set; }
    }
}
