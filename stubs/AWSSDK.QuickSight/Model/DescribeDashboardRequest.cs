// Stand-in for the AWSSDK.QuickSight package: the request of the DescribeDashboard call.
namespace Amazon.QuickSight.Model
{
    public class DescribeDashboardRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public string DashboardId { get; set; }
    }
}
