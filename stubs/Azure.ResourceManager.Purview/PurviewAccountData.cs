// Stand-in for the Azure.ResourceManager.Purview package: the properties of a Purview account.
namespace Azure.ResourceManager.Purview
{
    public class PurviewAccountData
    {
        public string Name { get; set; }

        public PurviewAccountEndpoint Endpoints { get; set; }
    }
}
