// Stand-in for the Tableau.HyperAPI package: a connection to a Hyper database file through a running Hyper
// process. No Hyper process can run here, so opening one fails with HyperException.
using System;

namespace Tableau.HyperAPI
{
    public class Connection : IDisposable
    {
        public Connection(Endpoint endpoint, string database)
        {
            throw new HyperException($"The Hyper server at '{endpoint}' is not reachable: this build carries a stand-in for the Tableau Hyper API.");
        }

        public Result ExecuteQuery(string query)
        {
            throw new HyperException("The Hyper server is not reachable: this build carries a stand-in for the Tableau Hyper API.");
        }

        public void Dispose()
        {
        }
    }
}
