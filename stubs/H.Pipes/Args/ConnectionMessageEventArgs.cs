// Stand-in for the H.Pipes package: the message a pipe server received from one client.
using System;

namespace H.Pipes.Args
{
    public class ConnectionMessageEventArgs<T> : EventArgs
    {
        public ConnectionMessageEventArgs(T message)
        {
            Message = message;
        }

        public T Message { get; }
    }
}
