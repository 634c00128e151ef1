// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Snowflake linked service.</summary>
    public class SnowflakeLinkedService : LinkedService
    {
        public object ConnectionString { get; set; }
    }
}
