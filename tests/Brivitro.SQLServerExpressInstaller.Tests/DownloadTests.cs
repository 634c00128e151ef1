/*
 * Checks that DownloadAsync throws HttpRequestException on a 404 response and leaves the
 * destination stream empty, so an error page is never written out as the installer.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Brivitro.SQLServerExpressInstaller.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Answers every request with 404 and an HTML body, so the test needs no network.
        /// </summary>
        private sealed class NotFoundHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("<html>The page was not found.</html>") });
        }

        [Fact]
        public async Task AnErrorPageIsNotSavedAsTheInstaller()
        {
            using var client = new HttpClient(new NotFoundHandler());
            using var destination = new MemoryStream();

            await Assert.ThrowsAsync<HttpRequestException>(() => client.DownloadAsync("https://download.example/SQL2019-SSEI-Expr.exe", destination));
            // A length of zero shows that the error body was not copied before the status made the
            // call fail.
            Assert.Equal(0, destination.Length);
        }
    }
}
