// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Db2" in the service's JSON.</summary>
    public class Db2LinkedService : LinkedService
    {
        public object Server { get; set; }

        public object Database { get; set; }

        public SecretBase Password { get; set; }
    }
}
