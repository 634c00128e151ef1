// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Binary" in the service's JSON.</summary>
    public class BinaryDataset : Dataset
    {
        public DatasetLocation Location { get; set; }
    }
}
