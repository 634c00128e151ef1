// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "DelimitedText" in the service's JSON.</summary>
    public class DelimitedTextDataset : Dataset
    {
        public DatasetLocation Location { get; set; }
    }
}
