// Stand-in for the AWSSDK.QuickSight package: the response of the ListDashboards call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ListDashboardsResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public List<DashboardSummary> DashboardSummaryList { get; set; }
        public string NextToken { get; set; }
    }
}
