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

        public virtual Entity GetEntityClient(string apiVersion = "2023-09-01")
        {
            return new Entity(this);
        }

        public virtual TypeDefinition GetTypeDefinitionClient(string apiVersion = "2023-09-01")
        {
            return new TypeDefinition(this);
        }

        internal RequestFailedException Unreachable()
        {
            return new RequestFailedException($"The Purview data map at {Endpoint} cannot be reached.");
        }
    }
}
