// Stand-in for the QlikSense.NetSDK package: an engine location. It keeps the address and the chosen authentication; opening an app or the hub
// needs a running engine, which the stand-in cannot reach.
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Qlik.Engine
{
    public class Location : ILocation
    {
        public Uri ServerUri { get; }
        public string AuthenticationMode { get; private set; }

        protected Location(Uri serverUri)
        {
            ServerUri = serverUri;
        }

        public static ILocation FromUri(string uri) => new Location(new Uri(uri));

        public static ILocation FromUri(Uri uri) => new Location(uri);

        internal void SetAuthentication(string mode) => AuthenticationMode = mode;

        public IApp App(string appId) => throw NotReachable();

        public IHub Hub(object session = null) => throw NotReachable();

        protected Exception NotReachable() =>
            new CommunicationErrorException($"The Qlik Sense engine at {ServerUri} is not reachable (QlikSense.NetSDK stand-in).");

        public void Dispose()
        {
        }
    }
}
