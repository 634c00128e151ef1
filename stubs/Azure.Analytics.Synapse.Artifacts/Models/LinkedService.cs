// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a linked service definition (base of the linked service kinds).
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class LinkedService
    {
        public string Description { get; set; }
        public IDictionary<string,ParameterSpecification> Parameters { get; set; } = new Dictionary<string,ParameterSpecification>();
        public IDictionary<string,object> AdditionalProperties { get; set; } = new Dictionary<string,object>();
    }
}
