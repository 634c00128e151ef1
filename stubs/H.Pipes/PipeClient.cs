// Stand-in for the H.Pipes package: a named-pipe client that writes messages to a PipeServer.
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace H.Pipes
{
    public sealed class PipeClient<T> : IAsyncDisposable
    {
        private NamedPipeClientStream pipe;

        public PipeClient(string pipeName, string serverName = ".")
        {
            PipeName = pipeName;
            ServerName = serverName;
        }

        public string PipeName { get; }

        public string ServerName { get; }

        public bool IsConnected => pipe?.IsConnected == true;

        /// <summary>
        /// Connects to the server; throws TimeoutException when no server listens within 10 seconds.
        /// </summary>
        public async Task ConnectAsync(CancellationToken cancellationToken = default)
        {
            if (IsConnected)
            {
                return;
            }

            pipe = new NamedPipeClientStream(ServerName, PipeName, PipeDirection.Out, PipeOptions.Asynchronous);
            await pipe.ConnectAsync(10000, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the H.Pipes client, this one has no AutoReconnect switch, raises no events and
        /// never reads, and each write connects first when not connected.
        /// </summary>
        public async Task WriteAsync(T value, CancellationToken cancellationToken = default)
        {
            if (!IsConnected)
            {
                await ConnectAsync(cancellationToken).ConfigureAwait(false);
            }

            await PipeMessageFormatter.WriteAsync(pipe, value, cancellationToken).ConfigureAwait(false);
        }

        public async ValueTask DisposeAsync()
        {
            if (pipe != null)
            {
                await pipe.DisposeAsync().ConfigureAwait(false);
            }
        }
    }
}
