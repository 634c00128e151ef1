// Stand-in for the AWSSDK.Athena package: the answer to ListEngineVersions.
using Amazon.Runtime;

namespace Amazon.Athena.Model
{
    public class ListEngineVersionsResponse : AmazonWebServiceResponse
    {
    }
}
