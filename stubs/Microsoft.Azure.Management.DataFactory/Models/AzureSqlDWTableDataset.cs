// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AzureSqlDWTable" in the service's JSON.</summary>
    public class AzureSqlDWTableDataset : Dataset
    {
        public object TableName { get; set; }

        public object AzureSqlDWTableDatasetSchema { get; set; }

        public object Table { get; set; }
    }
}
