// Stand-in for the AWSSDK.QuickSight package: the request of the DescribeAnalysisDefinition call.
namespace Amazon.QuickSight.Model
{
    public class DescribeAnalysisDefinitionRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public string AnalysisId { get; set; }
    }
}
