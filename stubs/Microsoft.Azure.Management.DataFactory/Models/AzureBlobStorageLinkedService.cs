// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AzureBlobStorage" in the service's JSON.</summary>
    public class AzureBlobStorageLinkedService : LinkedService
    {
        public object ConnectionString { get; set; }

        public object SasUri { get; set; }
    }
}
