// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a step of a data flow that may read or write a dataset.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class Transformation
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DatasetReference Dataset { get; set; }
        public LinkedServiceReference LinkedService { get; set; }
    }
}
