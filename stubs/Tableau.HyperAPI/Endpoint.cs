// Stand-in for the Tableau.HyperAPI package: where a running Hyper process listens.
namespace Tableau.HyperAPI
{
    public class Endpoint
    {
        public Endpoint(string connectionDescriptor, string userAgent = null)
        {
            ConnectionDescriptor = connectionDescriptor;
            UserAgent = userAgent;
        }

        public string ConnectionDescriptor { get; }

        public string UserAgent { get; }

        public override string ToString() => ConnectionDescriptor;
    }
}
