/*
 * Runs the receiving end of the link pipe and hands incoming link arguments to the start form.
 * Each received message is stored in the shared args service, and the form's open routine is
 * queued on its UI thread with BeginInvoke because messages arrive on a pipe thread.
 */
using H.Pipes;
using H.Pipes.Args;
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Tools.URLProtocol
{
    public class UrlProtocolPipeServer : IUrlProtocolPipeServer
    {
        private readonly StartForm startForm;
        private readonly IUrlProtocolArgsService urlProtocolArgsService;

        public UrlProtocolPipeServer(StartForm startForm, IUrlProtocolArgsService urlProtocolArgsService)
        {
            this.startForm = startForm;
            this.urlProtocolArgsService= urlProtocolArgsService;
        }

        public async Task CreateServerAndWaitForMessageAsync()
        {
            await using var server = new PipeServer<UrlProtocolArgs>("brivitro.url.protocol.pipename");

            server.MessageReceived += (sender, args) =>
            {
                ReceiveUrlProtocolArgs(args);
            };

            await server.StartAsync();
            // Never completes, which keeps the server and its handler alive for the life of the
            // process.
            await Task.Delay(Timeout.InfiniteTimeSpan);
        }

        private void ReceiveUrlProtocolArgs(ConnectionMessageEventArgs<UrlProtocolArgs> args)
        {
            if (args != null && args.Message != null)
            {
                urlProtocolArgsService.SetUrlProtocolArgs(args.Message);
                startForm.BeginInvoke(new StartForm.OpenView(startForm.OpenViewFromUrlProtocol));
            }
        }

        /// <summary>
        /// Handles a link passed straight to this process: it stores the link, waits for the view
        /// to open, then clears the args. Blank input is ignored.
        /// </summary>
        public async Task OpenFromUrlProtocolAsync(string urlString)
        {
            if (!string.IsNullOrWhiteSpace(urlString))
            {
                urlProtocolArgsService.SetUrlProtocolArgs(urlString);
                await startForm.OpenViewFromUrlProtocolAsync();
                // message from url protocol was processed
                urlProtocolArgsService.Clear();
            }
        }
    }
}
