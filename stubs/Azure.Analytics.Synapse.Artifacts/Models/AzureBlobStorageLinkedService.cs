// Stand-in for the Azure.Analytics.Synapse.Artifacts package: an Azure Blob Storage linked service.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AzureBlobStorageLinkedService : LinkedService
    {
        public object ConnectionString { get; set; }
        public object SasUri { get; set; }
        public object ContainerUri { get; set; }
    }
}
