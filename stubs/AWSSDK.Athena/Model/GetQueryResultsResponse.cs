// Stand-in for the AWSSDK.Athena package: the answer to GetQueryResults.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class GetQueryResultsResponse : AmazonWebServiceResponse
    {
    }
}
