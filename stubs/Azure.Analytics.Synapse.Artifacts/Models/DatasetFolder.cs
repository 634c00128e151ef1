// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the folder of a dataset.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DatasetFolder
    {
        public string Name { get; set; }
    }
}
