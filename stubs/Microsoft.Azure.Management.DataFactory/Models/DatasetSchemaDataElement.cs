// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>One column of a dataset's schema.</summary>
    public class DatasetSchemaDataElement
    {
        [JsonProperty(PropertyName = "name")]
        public object Name { get; set; }

        [JsonProperty(PropertyName = "type")]
        public object Type { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }
    }
}
