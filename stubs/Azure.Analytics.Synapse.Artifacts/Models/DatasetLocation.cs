// Stand-in for the Azure.Analytics.Synapse.Artifacts package: where a file dataset lies (base of the location kinds).
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class DatasetLocation
    {
        public object FolderPath { get; set; }
        public object FileName { get; set; }
        public IDictionary<string,object> AdditionalProperties { get; set; } = new Dictionary<string,object>();
    }
}
