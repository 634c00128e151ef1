// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "AzureMySql" in the service's JSON.</summary>
    public class AzureMySqlLinkedService : LinkedService
    {
        public object ConnectionString { get; set; }

        public AzureKeyVaultSecretReference Password { get; set; }
    }
}
