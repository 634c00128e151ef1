// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a location in Azure Data Lake Storage Gen2.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AzureBlobFSLocation : DatasetLocation
    {
        public object FileSystem { get; set; }
    }
}
