/*
 * Receiving side of the URL-protocol pipe, which can also open directly from a URL string.
 */
using System.Threading.Tasks;

namespace Brivitro.App.Tools.URLProtocol
{
    public interface IUrlProtocolPipeServer
    {
        Task CreateServerAndWaitForMessageAsync();
        Task OpenFromUrlProtocolAsync(string urlString);
    }
}
