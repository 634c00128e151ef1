// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AmazonRedshift" in the service's JSON.</summary>
    public class AmazonRedshiftLinkedService : LinkedService
    {
        public object Server { get; set; }

        public SecretBase Password { get; set; }

        public object Database { get; set; }
    }
}
