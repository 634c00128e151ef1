// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    public class PipelineRunsQueryResponse
    {
        public IList<PipelineRun> Value { get; set; }

        public string ContinuationToken { get; set; }
    }
}
