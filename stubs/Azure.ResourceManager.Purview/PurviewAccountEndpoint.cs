// Stand-in for the Azure.ResourceManager.Purview package: the endpoints of a Purview account.
namespace Azure.ResourceManager.Purview
{
    public class PurviewAccountEndpoint
    {
        public string Catalog { get; set; }
    }
}
