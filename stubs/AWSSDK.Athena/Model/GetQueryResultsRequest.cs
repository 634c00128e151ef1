// Stand-in for the AWSSDK.Athena package: a request for the results of a query.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class GetQueryResultsRequest : AmazonWebServiceRequest
    {
        public string QueryExecutionId { get; set; }
    }
}
