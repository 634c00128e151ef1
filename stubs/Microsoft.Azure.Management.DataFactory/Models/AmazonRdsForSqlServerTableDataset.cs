// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Amazon RDS for SQL Server table dataset.</summary>
    public class AmazonRdsForSqlServerTableDataset : Dataset
    {
        public object AmazonRdsForSqlServerTableDatasetSchema { get; set; }

        public object Table { get; set; }
    }
}
