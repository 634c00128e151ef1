// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the source side of a copy activity.
namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class CopySource
    {
    }
}
