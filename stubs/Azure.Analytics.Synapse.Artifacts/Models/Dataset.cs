// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a dataset definition (base of the dataset kinds).
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    /// <summary>
    /// The package's constructor rejects a null linked service; this stub takes none.
    /// </summary>
    public class Dataset
    {
        public string Description { get; set; }
        public LinkedServiceReference LinkedServiceName { get; set; }
        public IDictionary<string,ParameterSpecification> Parameters { get; set; } = new Dictionary<string,ParameterSpecification>();
        public DatasetFolder Folder { get; set; }
        public object Structure { get; set; }
        public object Schema { get; set; }
        public IDictionary<string,object> AdditionalProperties { get; set; } = new Dictionary<string,object>();
    }
}
