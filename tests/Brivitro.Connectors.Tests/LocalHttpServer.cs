/*
 * Hosts an HTTP listener on a free loopback port inside the test process, so connector tests can
 * talk to a scripted server. The constructor starts the listener and a background loop. The loop
 * records each request, calls the handler, and writes back the handler's status and body. Dispose
 * stops the listener, which makes the pending GetContextAsync throw and ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Brivitro.Connectors.Tests
{
    /// <summary>
    /// A JSON HTTP server on 127.0.0.1 for one test: answers each request with what the handler
    /// returns and keeps the requests it saw.
    /// </summary>
    internal sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string BaseUrl { get; }
        public string ContentType { get; set; } = "application/json";
        public ConcurrentQueue<(string Method, string PathAndQuery, string Body, WebHeaderCollection Headers)> Requests { get; } = new();

        public LocalHttpServer(Func<string, string, string, (int Status, string Body)> handler)
        {
            // Binding a TcpListener to port 0 makes the OS pick a free port. The listener is
            // stopped at once so that HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // Any failure to get a context, including the one that Stop causes, ends the
                    // loop without an error.
                    try { context = await listener.GetContextAsync(); } catch { return; }
                    string body = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
                    string pathAndQuery = context.Request.Url.PathAndQuery;
                    // Each request is recorded before the handler runs, so Requests keeps arrival
                    // order and tests can inspect headers and bodies afterwards.
                    Requests.Enqueue((context.Request.HttpMethod, pathAndQuery, body, (WebHeaderCollection)context.Request.Headers));
                    var (status, responseBody) = handler(context.Request.HttpMethod, pathAndQuery, body);
                    // A null body from the handler is sent as an empty response.
                    byte[] bytes = Encoding.UTF8.GetBytes(responseBody ?? string.Empty);
                    context.Response.StatusCode = status;
                    context.Response.ContentType = ContentType;
                    await context.Response.OutputStream.WriteAsync(bytes);
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => listener.Stop();
    }
}
