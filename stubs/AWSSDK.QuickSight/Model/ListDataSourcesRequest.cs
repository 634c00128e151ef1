// Stand-in for the AWSSDK.QuickSight package: the request of the ListDataSources call.
namespace Amazon.QuickSight.Model
{
    public class ListDataSourcesRequest : Amazon.Runtime.AmazonWebServiceRequest
    {
        public string AwsAccountId { get; set; }
        public int MaxResults { get; set; }
        public string NextToken { get; set; }
    }
}
