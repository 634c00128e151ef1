// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AzureSqlMITable" in the service's JSON.</summary>
    public class AzureSqlMITableDataset : Dataset
    {
        public object TableName { get; set; }

        public object AzureSqlMITableDatasetSchema { get; set; }

        public object Table { get; set; }
    }
}
