// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "MongoDb" in the service's JSON.</summary>
    public class MongoDbLinkedService : LinkedService
    {
        public object Server { get; set; }

        public object DatabaseName { get; set; }

        public SecretBase Password { get; set; }
    }
}
