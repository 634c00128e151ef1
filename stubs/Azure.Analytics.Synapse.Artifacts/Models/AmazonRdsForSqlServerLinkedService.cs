// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a linked service reached through a connection string.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AmazonRdsForSqlServerLinkedService : LinkedService
    {
        public object ConnectionString { get; set; }
    }
}
