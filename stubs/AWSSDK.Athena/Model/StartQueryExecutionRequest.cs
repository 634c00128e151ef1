// Stand-in for the AWSSDK.Athena package: a request to start a query.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class StartQueryExecutionRequest : AmazonWebServiceRequest
    {
        public string QueryString { get; set; }
        public QueryExecutionContext QueryExecutionContext { get; set; }
        public string WorkGroup { get; set; }
    }
}
