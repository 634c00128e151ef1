// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Definition of a single global parameter of a factory.</summary>
    public class GlobalParameterSpecification
    {
        public string Type { get; set; }

        public object Value { get; set; }
    }
}
