// Stand-in for the AWSSDK.QuickSight package: the request of the ListDataSets call.
namespace Amazon.QuickSight.Model
{
    public class ListDataSetsRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public int MaxResults { get; set; }
        public string NextToken { get; set; }
    }
}
