/*
 * Streams the body of an HTTP GET response into a stream the caller supplies, without buffering
 * the whole body in memory first.
 */
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.SQLServerExpressInstaller
{
    public static class HttpClientExtensions
    {
        public static async Task DownloadAsync(this HttpClient client, string requestUri, Stream destination, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Get the http headers first to examine the content length
            using (var response = await client.GetAsync(requestUri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                // A non-success status throws HttpRequestException here, before anything is
                // written to the destination stream.
                response.EnsureSuccessStatusCode();
                var contentLength = response.Content.Headers.ContentLength;

                // Only the headers were awaited, so the body is copied straight from the network.
                // The destination stream is neither rewound nor disposed here.
                using (var download = await response.Content.ReadAsStreamAsync(cancellationToken))
                {
                    await download.CopyToAsync(destination, cancellationToken);
                }
            }
        }
    }
}
