// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a mapping data flow with its sources and sinks.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class MappingDataFlow : DataFlow
    {
        public IList<DataFlowSource> Sources { get; set; } = new List<DataFlowSource>();
        public IList<DataFlowSink> Sinks { get; set; } = new List<DataFlowSink>();
        public string Script { get; set; }
    }
}
