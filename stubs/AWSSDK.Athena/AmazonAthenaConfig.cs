// Stand-in for the AWSSDK.Athena package: the settings of an Athena client.
namespace Amazon.Athena
{
    public class AmazonAthenaConfig
    {
        public RegionEndpoint RegionEndpoint { get; set; }
    }
}
