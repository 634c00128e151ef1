// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a MongoDB linked service.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class MongoDbLinkedService : LinkedService
    {
        public object Server { get; set; }
        public object DatabaseName { get; set; }
    }
}
