// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a client of a Synapse workspace's development
// endpoint. It keeps the endpoint and the credential; the workspace cannot be reached from here.
using System;
using System.Threading;
using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using Azure.Core;

namespace Azure.Analytics.Synapse.Artifacts
{
    public class DataFlowClient
    {
        public DataFlowClient(Uri endpoint, TokenCredential credential)
        {
            Endpoint = endpoint;
            Credential = credential;
        }

        public Uri Endpoint { get; }

        internal TokenCredential Credential { get; }

        /// <summary>Reading the workspace needs its endpoint, which cannot be reached from here.</summary>
        public virtual Pageable<DataFlowResource> GetDataFlowsByWorkspace(CancellationToken cancellationToken = default)
        {
            throw new RequestFailedException($"The Synapse workspace {Endpoint} cannot be reached.");
        }
    }
}
