// Stand-in for the Microsoft.PowerBI.Api package: the dataset-to-dataflow links of a workspace.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class DatasetToDataflowLinksResponse
    {
        public IList<DatasetToDataflowLinkResponse> Value { get; set; } = new List<DatasetToDataflowLinkResponse>();
    }
}
