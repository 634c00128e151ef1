/*
 * Sends the current link arguments to an already running instance over a named pipe on the local
 * machine. It blocks until the connection and the single write finish. The pipe name must match
 * the one the server listens on.
 */
using H.Pipes;
using System.Threading.Tasks;
using H.Pipes.Args;
using System;
using System.Windows.Forms;

namespace Brivitro.App.Tools.URLProtocol
{
    public class UrlProtocolPipeClient : IUrlProtocolPipeClient
    {
        private readonly IUrlProtocolArgsService urlProtocolArgsService;
        public UrlProtocolPipeClient(IUrlProtocolArgsService urlProtocolArgsService)
        {
            this.urlProtocolArgsService = urlProtocolArgsService;
        }

        public async Task SendMessageAsync()
        {
            var urlProtocolArgs = urlProtocolArgsService.GetUrlProtocolArgs();

            await using var client = new PipeClient<UrlProtocolArgs>(
                "brivitro.url.protocol.pipename",
                ".");

            client.ConnectAsync().Wait();
            client.WriteAsync(urlProtocolArgs).Wait();
        }
    }
}
