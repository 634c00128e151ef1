/*
 * Sending side of the URL-protocol pipe; the message is not passed as an argument.
 */
using System.Threading.Tasks;

namespace Brivitro.App.Tools.URLProtocol;

public interface IUrlProtocolPipeClient
{
    Task SendMessageAsync();
}
