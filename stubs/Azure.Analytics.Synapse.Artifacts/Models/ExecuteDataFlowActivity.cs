// Stand-in for the Azure.Analytics.Synapse.Artifacts package: an activity that runs a data flow.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class ExecuteDataFlowActivity : Activity
    {
        public DataFlowReference Dataflow { get; set; }
    }
}
