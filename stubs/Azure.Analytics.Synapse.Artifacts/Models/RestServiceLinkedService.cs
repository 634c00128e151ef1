// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a REST service linked service.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class RestServiceLinkedService : LinkedService
    {
        public object Url { get; set; }
    }
}
