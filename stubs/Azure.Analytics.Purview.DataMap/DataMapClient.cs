// Stand-in for the Azure.Analytics.Purview.DataMap package: the client of a Purview account's data map. It
// keeps the endpoint and the credential; the Purview service cannot be reached from here.
using System;
using Azure.Core;

namespace Azure.Analytics.Purview.DataMap
{
    public class DataMapClient
    {
        public DataMapClient(Uri endpoint, TokenCredential credential)
        {
            Endpoint = endpoint;
            Credential = credential;
        }

        public Uri Endpoint { get; }

        internal TokenCredential Credential { get; }
    }
}
