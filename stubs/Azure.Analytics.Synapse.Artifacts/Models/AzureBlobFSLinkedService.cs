// Stand-in for the Azure.Analytics.Synapse.Artifacts package: an Azure Data Lake Storage Gen2 linked service.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AzureBlobFSLinkedService : LinkedService
    {
        public object Url { get; set; }
    }
}
