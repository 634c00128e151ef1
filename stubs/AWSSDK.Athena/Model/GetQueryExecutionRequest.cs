// Stand-in for the AWSSDK.Athena package: a request for the state of a query.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class GetQueryExecutionRequest : AmazonWebServiceRequest
    {
        public string QueryExecutionId { get; set; }
    }
}
