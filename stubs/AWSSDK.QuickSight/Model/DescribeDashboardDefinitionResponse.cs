// Stand-in for the AWSSDK.QuickSight package: the response of the DescribeDashboardDefinition call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DescribeDashboardDefinitionResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public DashboardVersionDefinition Definition { get; set; }
    }
}
