// Stand-in for the AWSSDK.QuickSight package: the response of the ListAnalyses call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ListAnalysesResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public List<AnalysisSummary> AnalysisSummaryList { get; set; }
        public string NextToken { get; set; }
    }
}
