// Stand-in for the QlikSense.NetSDK package: a Qlik Cloud location.
using System;

namespace Qlik.Engine
{
    public class QcsLocation : Location, IQcsLocation
    {
        private QcsLocation(Uri serverUri) : base(serverUri)
        {
        }

        public static new IQcsLocation FromUri(string uri) => new QcsLocation(new Uri(uri));

        public void AsApiKey(string apiKey) => SetAuthentication("ApiKey");
    }
}
