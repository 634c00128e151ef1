// Stand-in for the H.Pipes package: a named-pipe server that accepts clients one after another and
// raises MessageReceived for every message a client writes.
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using H.Pipes.Args;

namespace H.Pipes
{
    public sealed class PipeServer<T> : IAsyncDisposable
    {
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        private Task listening;

        public PipeServer(string pipeName)
        {
            PipeName = pipeName;
        }

        public string PipeName { get; }

        public bool IsStarted => listening != null;

        public event EventHandler<ConnectionMessageEventArgs<T>> MessageReceived;

        public event EventHandler<Exception> ExceptionOccurred;

        /// <summary>
        /// Starts listening; returns once the pipe is ready for the first client.
        /// </summary>
        public Task StartAsync(CancellationToken cancellationToken = default)
        {
            if (listening != null)
            {
                return Task.CompletedTask;
            }

            var firstPipe = CreatePipe();
            listening = Task.Run(() => ListenAsync(firstPipe, cancellation.Token));
            return Task.CompletedTask;
        }

        private NamedPipeServerStream CreatePipe()
        {
            // The pipe is receive-only, so this server can only read client messages; the H.Pipes
            // server can also write to its clients.
            return new NamedPipeServerStream(PipeName, PipeDirection.In, NamedPipeServerStream.MaxAllowedServerInstances,
                PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        private async Task ListenAsync(NamedPipeServerStream pipe, CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    await pipe.WaitForConnectionAsync(cancellationToken).ConfigureAwait(false);
                    while (true)
                    {
                        var (received, message) = await PipeMessageFormatter.ReadAsync<T>(pipe, cancellationToken).ConfigureAwait(false);
                        if (!received)
                        {
                            break;
                        }
                        MessageReceived?.Invoke(this, new ConnectionMessageEventArgs<T>(message));
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    ExceptionOccurred?.Invoke(this, ex);
                }
                finally
                {
                    await pipe.DisposeAsync().ConfigureAwait(false);
                }

                if (!cancellationToken.IsCancellationRequested)
                {
                    pipe = CreatePipe();
                }
            }
        }

        public async ValueTask DisposeAsync()
        {
            cancellation.Cancel();
            if (listening != null)
            {
                try
                {
                    await listening.ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
            }
            cancellation.Dispose();
        }
    }
}
