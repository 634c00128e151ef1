// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Amazon RDS for SQL Server linked service.</summary>
    public class AmazonRdsForSqlServerLinkedService : LinkedService
    {
        public object ConnectionString { get; set; }
    }
}
