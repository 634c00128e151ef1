// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Databricks.Client.Models
{
    public class Pipeline
    {
        public string PipelineId { get; set; }

        public string Name { get; set; }

        public PipelineSpecification Specification { get; set; }

        public DateTimeOffset? LastModified { get; set; }

        public IEnumerable<UpdateStateInfo> LatestUpdates { get; set; }
    }
}
