// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AmazonRedshiftTable" in the service's JSON.</summary>
    public class AmazonRedshiftTableDataset : Dataset
    {
        public object TableName { get; set; }

        public object Table { get; set; }

        public object AmazonRedshiftTableDatasetSchema { get; set; }
    }
}
