// Stand-in for the Microsoft.PowerBI.Api package: a link between a dataset and a dataflow it reads.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class DatasetToDataflowLinkResponse
    {
        public string DatasetObjectId { get; set; }
        public string DataflowObjectId { get; set; }
        public string WorkspaceObjectId { get; set; }
    }
}
