// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Db2Table" in the service's JSON.</summary>
    public class Db2TableDataset : Dataset
    {
        public object TableName { get; set; }

        public object Db2TableDatasetSchema { get; set; }

        public object Table { get; set; }
    }
}
