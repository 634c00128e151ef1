// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a DB2 linked service.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class Db2LinkedService : LinkedService
    {
        public object Server { get; set; }
        public object Database { get; set; }
    }
}
