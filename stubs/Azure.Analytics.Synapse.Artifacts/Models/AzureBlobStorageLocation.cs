// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a location in Azure Blob Storage.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AzureBlobStorageLocation : DatasetLocation
    {
        public object Container { get; set; }
    }
}
