// Stand-in for the AWSSDK.Athena package: a request for the engine versions.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class ListEngineVersionsRequest : AmazonWebServiceRequest
    {
    }
}
