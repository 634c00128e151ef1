// Stand-in for the Microsoft.PowerBI.Api package: the client of the Power BI REST API. It keeps the address and
// the credentials; the service cannot be reached from here.
using System;
using Microsoft.Rest;

namespace Microsoft.PowerBI.Api
{
    public class PowerBIClient : IDisposable
    {
        private sealed class Operations : IGroupsOperations, IReportsOperations, IDatasetsOperations, IDashboardsOperations,
            IDataflowsOperations, IAdminOperations
        {
            public Operations(PowerBIClient client)
            {
                Client = client;
            }

            public PowerBIClient Client { get; }
        }

        public PowerBIClient(ServiceClientCredentials credentials)
            : this(new Uri("https://api.powerbi.com"), credentials)
        {
        }

        public PowerBIClient(Uri baseUri, ServiceClientCredentials credentials)
        {
            // A null baseUri or credentials is accepted here, while the generated Power BI client
            // throws ArgumentNullException.
            BaseUri = baseUri;
            Credentials = credentials;
            var operations = new Operations(this);
            Groups = operations;
            Reports = operations;
            Datasets = operations;
            Dashboards = operations;
            Dataflows = operations;
            Admin = operations;
        }

        public Uri BaseUri { get; set; }

        public ServiceClientCredentials Credentials { get; }

        public IGroupsOperations Groups { get; }

        public IReportsOperations Reports { get; }

        public IDatasetsOperations Datasets { get; }

        public IDashboardsOperations Dashboards { get; }

        public IDataflowsOperations Dataflows { get; }

        public IAdminOperations Admin { get; }

        /// <summary>
        /// Dispose does nothing in this stub; the package client releases its HTTP client here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
