// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AzureBlobFS" in the service's JSON.</summary>
    public class AzureBlobFSLinkedService : LinkedService
    {
        public object Url { get; set; }
    }
}
