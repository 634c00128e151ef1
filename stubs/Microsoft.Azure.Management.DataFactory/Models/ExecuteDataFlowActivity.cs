// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "ExecuteDataFlow" in the service's JSON.</summary>
    public class ExecuteDataFlowActivity : ExecutionActivity
    {
        public DataFlowReference DataFlow { get; set; }

        public IntegrationRuntimeReference IntegrationRuntime { get; set; }
    }
}
