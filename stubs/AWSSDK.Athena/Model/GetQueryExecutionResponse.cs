// Stand-in for the AWSSDK.Athena package: the answer to GetQueryExecution.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class GetQueryExecutionResponse : AmazonWebServiceResponse
    {
        public QueryExecution QueryExecution { get; set; }
    }
}
