// Stand-in for the QlikSenseRestClient package: the client of a Qlik Cloud tenant.
using System;
using System.Net.Http;

namespace Qlik.Sense.RestClient
{
    public class RestClientQcs : IRestClientGeneric
    {
        public Uri BaseUri { get; }

        public RestClientQcs(Uri uri)
        {
            BaseUri = uri;
        }

        public RestClientQcs(string uri) : this(new Uri(uri))
        {
        }

        public T Get<T>(string endpoint)
            => throw new HttpRequestException($"The Qlik Cloud tenant at {BaseUri} is not reachable (QlikSenseRestClient stand-in).");
    }
}
