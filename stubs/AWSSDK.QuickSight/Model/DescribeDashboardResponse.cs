// Stand-in for the AWSSDK.QuickSight package: the response of the DescribeDashboard call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DescribeDashboardResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public Dashboard Dashboard { get; set; }
    }
}
