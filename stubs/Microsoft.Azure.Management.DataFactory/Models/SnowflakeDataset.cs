// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Snowflake dataset.</summary>
    public class SnowflakeDataset : Dataset
    {
        public object SnowflakeDatasetSchema { get; set; }

        public object Table { get; set; }
    }
}
