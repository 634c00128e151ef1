// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    public class PipelineRun
    {
        public IDictionary<string, object> AdditionalProperties { get; set; }

        public string RunId { get; set; }

        public string PipelineName { get; set; }

        public IDictionary<string, string> Parameters { get; set; }

        public string Status { get; set; }

        public string Message { get; set; }
    }
}
