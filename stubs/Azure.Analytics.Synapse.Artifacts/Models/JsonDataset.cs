// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a file dataset with its location.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class JsonDataset : Dataset
    {
        public DatasetLocation Location { get; set; }
    }
}
