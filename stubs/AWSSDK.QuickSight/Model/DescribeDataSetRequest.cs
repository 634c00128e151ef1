// Stand-in for the AWSSDK.QuickSight package: the request of the DescribeDataSet call.
namespace Amazon.QuickSight.Model
{
    public class DescribeDataSetRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public string DataSetId { get; set; }
    }
}
