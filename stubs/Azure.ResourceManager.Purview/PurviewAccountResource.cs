// Stand-in for the Azure.ResourceManager.Purview package: a Purview account.
namespace Azure.ResourceManager.Purview
{
    public class PurviewAccountResource
    {
        public PurviewAccountResource(PurviewAccountData data)
        {
            Data = data;
        }

        public virtual PurviewAccountData Data { get; }
    }
}
