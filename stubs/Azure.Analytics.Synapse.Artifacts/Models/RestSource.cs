// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the REST source of a copy activity.
namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class RestSource : CopySource
    {
        public object RequestMethod { get; set; }
    }
}
