// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a linked service artifact.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class LinkedServiceResource : SubResource
    {
        public LinkedService Properties { get; set; }
    }
}
