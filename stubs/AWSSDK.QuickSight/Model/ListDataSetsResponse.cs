// Stand-in for the AWSSDK.QuickSight package: the response of the ListDataSets call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ListDataSetsResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public List<DataSetSummary> DataSetSummaries { get; set; }
        public string NextToken { get; set; }
    }
}
