// Stand-in for the Azure.Analytics.Synapse.Artifacts package: the REST sink of a copy activity.
namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class RestSink : CopySink
    {
        public object RequestMethod { get; set; }
    }
}
