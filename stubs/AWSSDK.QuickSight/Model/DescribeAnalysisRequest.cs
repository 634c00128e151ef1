// Stand-in for the AWSSDK.QuickSight package: the request of the DescribeAnalysis call.
namespace Amazon.QuickSight.Model
{
    public class DescribeAnalysisRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public string AnalysisId { get; set; }
    }
}
