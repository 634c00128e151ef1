/*
 * Disposable coordinator for URL-protocol launches; its flag says whether this run came from a
 * link.
 */
using System;
using System.Threading.Tasks;

namespace Brivitro.App.Tools.URLProtocol
{
    public interface IUrlProtocolService: IDisposable
    {
        bool ManageUrlProtocolCommunication(bool runnedFromUrlProtocol);
        Task OpenFromUrlProtocolAsync(string urlString);
    }
}
