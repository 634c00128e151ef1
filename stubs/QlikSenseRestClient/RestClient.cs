// Stand-in for the QlikSenseRestClient package: the client of a Qlik Sense Enterprise server. It keeps the address and the chosen
// authentication; a request needs the server, which the stand-in cannot reach.
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;

namespace Qlik.Sense.RestClient
{
    public class RestClient : IRestClientGeneric
    {
        public Uri BaseUri { get; }
        public string AuthenticationMode { get; private set; }

        public RestClient(string uri)
        {
            BaseUri = new Uri(uri);
        }

        public void AsDirectConnection(string userDirectory, string userId, int port = 4242, bool certificateValidation = true, X509Certificate2Collection certificateCollection = null)
            => AuthenticationMode = "DirectConnection";

        public void AsNtlmUserViaProxy(NetworkCredential credential, bool certificateValidation = true)
            => AuthenticationMode = "NtlmUserViaProxy";

        public void AsExistingSessionViaProxy(string sessionId, string cookieHeaderName, bool proxyUsesSsl = true, bool certificateValidation = true)
            => AuthenticationMode = "ExistingSessionViaProxy";

        public T Get<T>(string endpoint)
            => throw new HttpRequestException($"The Qlik Sense server at {BaseUri} is not reachable (QlikSenseRestClient stand-in).");
    }
}
