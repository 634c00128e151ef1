// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Execution" in the service's JSON.</summary>
    public class ExecutionActivity : Activity
    {
        public LinkedServiceReference LinkedServiceName { get; set; }
    }
}
