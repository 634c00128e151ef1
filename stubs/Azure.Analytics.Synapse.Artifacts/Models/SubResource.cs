// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a named workspace artifact.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class SubResource
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Etag { get; set; }
    }
}
