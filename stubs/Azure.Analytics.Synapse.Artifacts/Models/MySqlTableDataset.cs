// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a table dataset named by its table.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class MySqlTableDataset : Dataset
    {
        public object TableName { get; set; }
    }
}
