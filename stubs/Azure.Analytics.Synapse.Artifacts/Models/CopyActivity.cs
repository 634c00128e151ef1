// Stand-in for the Azure.Analytics.Synapse.Artifacts package: an activity that copies data between datasets.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class CopyActivity : Activity
    {
        public IList<DatasetReference> Inputs { get; set; } = new List<DatasetReference>();
        public IList<DatasetReference> Outputs { get; set; } = new List<DatasetReference>();
        public object Translator { get; set; }
        public CopySource Source { get; set; }
        public CopySink Sink { get; set; }
    }
}
