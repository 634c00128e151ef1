// Stand-in for the AWSSDK.QuickSight package: the request of the DescribeDashboardDefinition call.
namespace Amazon.QuickSight.Model
{
    public class DescribeDashboardDefinitionRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public string DashboardId { get; set; }
    }
}
