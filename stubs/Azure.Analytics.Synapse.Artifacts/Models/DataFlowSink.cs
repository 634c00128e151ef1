// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a sink step of a data flow.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DataFlowSink : Transformation
    {

    }
}
