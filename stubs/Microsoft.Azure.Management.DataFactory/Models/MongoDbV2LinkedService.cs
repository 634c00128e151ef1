// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "MongoDbV2" in the service's JSON.</summary>
    public class MongoDbV2LinkedService : LinkedService
    {
        public object ConnectionString { get; set; }

        public object Database { get; set; }
    }
}
