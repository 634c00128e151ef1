// Stand-in for the AWSSDK.Athena package: the answer to StartQueryExecution.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class StartQueryExecutionResponse : AmazonWebServiceResponse
    {
        public string QueryExecutionId { get; set; }
    }
}
