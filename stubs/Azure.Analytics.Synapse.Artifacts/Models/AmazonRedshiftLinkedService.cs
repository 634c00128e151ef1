// Stand-in for the Azure.Analytics.Synapse.Artifacts package: an Amazon Redshift linked service.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AmazonRedshiftLinkedService : LinkedService
    {
        public object Server { get; set; }
        public object Database { get; set; }
    }
}
