// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>The global parameters of a factory.</summary>
    public class GlobalParameterResource : SubResource
    {
        public IDictionary<string, GlobalParameterSpecification> Properties { get; set; }
    }
}
