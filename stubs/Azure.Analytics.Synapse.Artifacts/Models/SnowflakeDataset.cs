// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a table dataset with a schema and a table.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class SnowflakeDataset : Dataset
    {
        public object SchemaTypePropertiesSchema { get; set; }
        public object Table { get; set; }
    }
}
