// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>
    /// Every field here has a public setter, unlike the package, where the run fields are
    /// read-only.
    /// </summary>
    public class ActivityRun
    {
        public IDictionary<string, object> AdditionalProperties { get; set; }

        public string PipelineName { get; set; }

        public string PipelineRunId { get; set; }

        public string ActivityName { get; set; }

        public string ActivityType { get; set; }

        public string ActivityRunId { get; set; }

        public string LinkedServiceName { get; set; }

        public string Status { get; set; }

        public DateTime? ActivityRunStart { get; set; }

        public object Output { get; set; }

        public object Error { get; set; }
    }
}
