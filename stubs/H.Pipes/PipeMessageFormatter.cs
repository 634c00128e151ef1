// Stand-in for the H.Pipes package: how messages travel on the pipe. Each message is a 4-byte
// little-endian length followed by the message as UTF-8 JSON.
using System;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace H.Pipes
{
    internal static class PipeMessageFormatter
    {
        public static async Task WriteAsync<T>(Stream stream, T message, CancellationToken cancellationToken)
        {
            var bytes = JsonSerializer.SerializeToUtf8Bytes(message);
            await stream.WriteAsync(BitConverter.GetBytes(bytes.Length), cancellationToken).ConfigureAwait(false);
            await stream.WriteAsync(bytes, cancellationToken).ConfigureAwait(false);
            await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns false when the other side closed the pipe before a whole message arrived.
        /// </summary>
        public static async Task<(bool, T)> ReadAsync<T>(Stream stream, CancellationToken cancellationToken)
        {
            var lengthBytes = new byte[4];
            if (!await ReadExactlyAsync(stream, lengthBytes, cancellationToken).ConfigureAwait(false))
            {
                return (false, default);
            }

            var length = BitConverter.ToInt32(lengthBytes, 0);
            if (length < 0)
            {
                return (false, default);
            }

            var bytes = new byte[length];
            if (!await ReadExactlyAsync(stream, bytes, cancellationToken).ConfigureAwait(false))
            {
                return (false, default);
            }

            return (true, JsonSerializer.Deserialize<T>(bytes));
        }

        private static async Task<bool> ReadExactlyAsync(Stream stream, byte[] buffer, CancellationToken cancellationToken)
        {
            var offset = 0;
            while (offset < buffer.Length)
            {
                var read = await stream.ReadAsync(buffer.AsMemory(offset), cancellationToken).ConfigureAwait(false);
                if (read == 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }
}
