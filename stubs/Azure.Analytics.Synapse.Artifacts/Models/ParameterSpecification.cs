// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the declaration of a parameter.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class ParameterSpecification
    {
        public string Type { get; set; }
        public object DefaultValue { get; set; }
    }
}
