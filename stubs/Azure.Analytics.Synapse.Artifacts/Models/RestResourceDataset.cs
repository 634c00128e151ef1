// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a REST resource dataset.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class RestResourceDataset : Dataset
    {
        public object RelativeUrl { get; set; }
    }
}
