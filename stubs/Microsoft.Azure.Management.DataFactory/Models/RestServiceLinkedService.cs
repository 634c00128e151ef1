// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "RestService" in the service's JSON.</summary>
    public class RestServiceLinkedService : LinkedService
    {
        public object Url { get; set; }

        public SecretBase Password { get; set; }
    }
}
