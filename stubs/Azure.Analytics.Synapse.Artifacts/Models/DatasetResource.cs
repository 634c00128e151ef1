// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a dataset artifact.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DatasetResource : SubResource
    {
        public Dataset Properties { get; set; }
    }
}
