// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>
    /// Base dataset model; in this stub AdditionalProperties lacks the package's JsonExtensionData
    /// attribute, so Newtonsoft.Json writes extra keys as a nested object instead of flattening
    /// them.
    /// </summary>
    public class Dataset
    {
        public IDictionary<string, object> AdditionalProperties { get; set; }

        public string Description { get; set; }

        public object Structure { get; set; }

        public object Schema { get; set; }

        public LinkedServiceReference LinkedServiceName { get; set; }

        public IDictionary<string, ParameterSpecification> Parameters { get; set; }

        public DatasetFolder Folder { get; set; }
    }
}
